/*
 * Grows an attack item from scale 0.3 toward 0.6 during play, and switches it off once its x
 * passes 50 or the state becomes Die. Objects tagged shark, can or cloud that enter its trigger go
 * through SuperCrash, as do objects tagged canChild, where the parent is used instead. SuperCrash
 * switches off the hit object's colliders and renderer, adds one to Rank.Score and plays the crash
 * sound.
 */
using UnityEngine;

public class AttackItem : MonoBehaviour {
	Transform tMyTrans;
	void OnEnable () {
		if(tMyTrans == null) {
			tMyTrans = transform;
		}
		tMyTrans.localScale = Vector3.one*0.3f;
	}
	void Update () {
		if(MonoSingleton<GameScene>.inst.State == GameState.Play) {
			if( tMyTrans.localScale.x < 0.6f) {
				tMyTrans.localScale = tMyTrans.localScale.pXYZ(0.05f,0.05f,0.05f);
			}
			tMyTrans.position = tMyTrans.position.pX(1f);
			if(tMyTrans.position.x>50f) {
				gameObject.SetActive(false);
			}
		}
		if(MonoSingleton<GameScene>.inst.State == GameState.Die) {
			gameObject.SetActive(false);
		}
	}
	void SuperCrash(GameObject Obj) {
		// Colliders go off first, so the crashed object cannot enter this trigger again on a later
		// frame.
		Obj.collider.enabled = false;
		if(Obj.transform.childCount>0) {
			for(int i=0;i<Obj.transform.childCount; i++) {
				Obj.transform.GetChild(i).collider.enabled = false;
			}
		}
		MonoSingleton<Rank>.inst.Score++;
		MonoSingleton<Character>.inst.OnScore(transform.position);
		MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.crash);
		MonoSingleton<Character>.inst.OnTouch(Obj.transform.position);
		if(Obj.renderer != null) {
			Obj.renderer.enabled = false;
		}
	}
	void OnTriggerEnter (Collider Other) {
		if(Other.tag == "shark") {
			SuperCrash(Other.gameObject);
		}
		if(Other.collider.tag == "can") {
			SuperCrash(Other.gameObject);
		}
		if(Other.collider.tag == "canChild") {
			// A canChild collider sits on a child, so its parent is passed on; SuperCrash then
			// switches off the colliders of that parent's direct children as well.
			GameObject Obj = Other.transform.parent.gameObject;
			SuperCrash(Obj);
		}
		if(Other.tag == "cloud") {
			SuperCrash(Other.gameObject);
		}
	}
}

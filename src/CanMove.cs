/*
 * Can obstacle that spins and is stepped on each Play frame, and switches itself off when the
 * state is none, x drops under -45 or y under -25. OnEnable resets its sound, rigidbody, rotation
 * and colliders so a pooled can starts fresh. A Duck touch starts Drop, which holds the can for
 * one second and then launches it upward as a trigger.
 */
using UnityEngine;
using System.Collections;

public class CanMove : MonoBehaviour {
	Transform tMyTrans;
	void Update () {
		if(MonoSingleton<GameScene>.inst.State == GameState.none) {
			gameObject.SetActive(false);
		}
		if(MonoSingleton<GameScene>.inst.State == GameState.Play) {
			// Adds half a degree about z to the current world euler angles each frame.
			tMyTrans.localRotation = Quaternion.Euler(tMyTrans.eulerAngles + Vector3.forward *0.5f);
			tMyTrans.position = tMyTrans.position.pX(-0.8f);
		}
		if(tMyTrans.localScale.x<1f) {
			tMyTrans.localScale = Vector3.one;
		}
		if(tMyTrans.position.x <-45f) {
			gameObject.SetActive(false);
		}
		if(tMyTrans.position.y <-25f) {
			gameObject.SetActive(false);
		}
	}
	void OnTriggerEnter (Collider Other) {
		if(Other.collider.tag == "Duck") {
			StartCoroutine("Drop");
		}
	}
	void OnEnable() {
		if(tMyTrans == null) {
			tMyTrans = transform;
		}
		if(audio != null) {
			// Integer Random.Range excludes its upper bound, so only shik[0] or shik[1] is chosen.
			audio.clip = MonoSingleton<audiomanager>.inst.shik[Random.Range(0,2)];
			audio.Play();
		}
		rigidbody.isKinematic = false;
		rigidbody.velocity = Vector3.zero;
		rigidbody.useGravity = false;
		tMyTrans.localRotation = Quaternion.Euler(0,0,315);
		renderer.enabled = true;
		collider.enabled = true;
		if(tMyTrans.childCount>0) {
			for(int i=0;i<tMyTrans.childCount; i++) {
				tMyTrans.GetChild(i).collider.enabled = true;
			}
		}
	}
	public IEnumerator Drop () {
		// Child colliders are switched off so the falling can stops colliding through them;
		// OnEnable turns them back on.
		rigidbody.isKinematic = true;
		rigidbody.useGravity = true;
		if(tMyTrans.childCount>0) {
			for(int i=0;i<tMyTrans.childCount; i++) {
				tMyTrans.GetChild(i).collider.enabled = false;
			}
		}
		yield return new WaitForSeconds(1f);
		rigidbody.isKinematic = false;
		rigidbody.AddForce(Vector3.up*50, ForceMode.VelocityChange);
		collider.isTrigger = true;
	}
}

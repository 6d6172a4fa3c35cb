/*
 * Shows an energy total split over three bars, filled from bar 0 upward out of Rank.Rich_Life on
 * enable. Each trigger hit tagged attack or Superman removes 0.025 from the top tier, writes the
 * new sum back to Rank.Rich_Life and shows a green cloud near the hit for 0.2 s. When bar 0 reads
 * exactly 0 after some distance has been covered, the game is paused, the game scene is turned off
 * and the ending is shown, once per enable.
 */
using UnityEngine;
using System.Collections;

public class Rich_energy : MonoBehaviour {
	public tk2dUIProgressBar[] RichEnerge;
	bool Clear;
	float RichLife;
	public GameObject pf_GreenCloud;
	public ObjectRecycler rc_GreenCloud;
	public Transform tObjectParent;
	// Use this for initialization
	void Start () {
		rc_GreenCloud = new ObjectRecycler(pf_GreenCloud,4,tObjectParent);
	}
	
	// Update is called once per frame
	void Update () {
		// Clear stops this from running again until OnEnable or OnDisable resets it.
		if(RichEnerge[0].Value == 0f &&!Clear && MonoSingleton<Rank>.inst.Distance>0) {
			Clear = true;
			MonoSingleton<GameScene>.inst.State = GameState.Pause;
			MonoSingleton<audiomanager>.inst.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.end_boom);
			MonoSingleton<MainManager>.inst.GameScene.SetActive(false);
			IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("EndingScene");
			IgaworksUnityPluginAOS.Adbrix.retention("EndingScene");
			MonoSingleton<MainManager>.inst.Ending.SetActive(true);
		}
	}
	void OnCrash(Vector3 _pos) {
        Transform Tr = rc_GreenCloud.nextFree.transform;
        Tr.position = _pos;
        StartCoroutine("CrashON", Tr);
    }
    IEnumerator CrashON(Transform _target) {
        yield return new WaitForSeconds(0.2f);
        _target.gameObject.SetActive(false);
    }
	void OnEnable () {
		Clear = false;
		RichLife = MonoSingleton<Rank>.inst.Rich_Life;
		// Example: a Rich_Life of 2.4 gives bars 0, 1 and 2 the values 1, 1 and 0.4; a value of
		// 1.5 gives 1, 0.5 and 0. A value of 0 or less leaves the bars unchanged.
		if(RichLife>2) {
			RichEnerge[2].Value = RichLife -2;
			RichEnerge[1].Value = 1;
			RichEnerge[0].Value = 1;
		}else if(RichLife>1) {
			RichEnerge[2].Value = 0;
			RichEnerge[1].Value = RichLife-1;
			RichEnerge[0].Value = 1;
		}else if(RichLife>0) {
			RichEnerge[2].Value = 0;
			RichEnerge[1].Value = 0;
			RichEnerge[0].Value = RichLife;
		}
	}
	void OnDisable () {
		Clear=false;
	}
	void OnTriggerEnter( Collider Other) {
		if(Other.tag == "attack") {
			// The tier comes from the total before the hit, so a total of 2.01 still takes 0.025
			// from bar 2.
			if(RichLife>2) {
				RichEnerge[2].Value -= 0.025f;
			}else if(RichLife>1 ) {
				RichEnerge[1].Value -=0.025f;
			}else if(RichLife>0 ) {
				RichEnerge[0].Value -=0.025f;
			}
			RichLife = RichEnerge[0].Value +RichEnerge[1].Value +RichEnerge[2].Value;
			MonoSingleton<Rank>.inst.Rich_Life = RichLife;
			OnCrash(transform.position.
									pXYZ(
									Random.Range(-3f,3f),
									Random.Range(-3f,3f),
									-1));
		}
		if(Other.tag == "Superman") {
			if(RichLife>2) {
				RichEnerge[2].Value -= 0.025f;
			}else if(RichLife>1 ) {
				RichEnerge[1].Value -=0.025f;
			}else if(RichLife>0 ) {
				RichEnerge[0].Value -=0.025f;
			}
			RichLife = RichEnerge[0].Value +RichEnerge[1].Value +RichEnerge[2].Value;
			MonoSingleton<Rank>.inst.Rich_Life = RichLife;
			OnCrash(transform.position.
									pXYZ(
									Random.Range(-3f,3f),
									Random.Range(-3f,3f),
									-1));
		}
	}
}

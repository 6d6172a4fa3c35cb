/*
 * Holds the shared game State and picks the background track from Rank.Rich_Life: BG above 2, BG1
 * above 1, BG2 above 0. Enabling shows the life icons, scales gravity up by 15, sets State to none
 * and runs Loading, which plays the Ready animation and then enables the Duck. Disabling undoes
 * the gravity change and resets the Duck and Ready sprites.
 */
using UnityEngine;
using System.Collections;
public class GameScene : MonoSingleton<GameScene> {
	public GameState State;
	public tk2dSpriteAnimator Ready;
	public GameObject Duck;
	public AudioClip BG;
	public AudioClip BG1;
	public AudioClip BG2;
	public GameObject[] Life;
	// Use this for initialization
	void Start () {
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
	}

	// Update is called once per frame
	void Update () {
		if(MonoSingleton<Rank>.inst.Rich_Life>2) {
			// Checking the clip first keeps the track from restarting on every frame while the
			// tier stays the same.
			if(audio.clip != BG) {
				audio.clip = BG;
				audio.Play();
			}
		}else if(MonoSingleton<Rank>.inst.Rich_Life>1) {
			if(audio.clip != BG1) {
				audio.clip = BG1;
				audio.Play();
			}
		}else if(MonoSingleton<Rank>.inst.Rich_Life>0) {
			if(audio.clip != BG2) {
				audio.clip = BG2;
				audio.Play();
			}
		}
	}
	
	IEnumerator Loading() {
		Ready.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		Ready.Play();
		Ready.audio.Play();
		yield return new WaitForSeconds(0.45f);
		Duck.SetActive(true);
		Ready.gameObject.SetActive(false);
	}
	void OnEnable () {
		if(MonoSingleton<Rank>.inst.Rich_Life>2) {
			audio.clip = BG;
			audio.Play();
		}else if(MonoSingleton<Rank>.inst.Rich_Life>1) {
			audio.clip = BG1;
			audio.Play();
		}else if(MonoSingleton<Rank>.inst.Rich_Life>0){
			audio.clip = BG2;
			audio.Play();
		}
		// Life needs at least Rank.LifeCount entries; icons beyond that count are not switched off
		// here.
		for(int i=0; i<MonoSingleton<Rank>.inst.LifeCount; i++) {
			Life[i].SetActive(true);
		}
		// Multiplied here and divided in OnDisable, so every enable must be matched by one disable
		// or gravity drifts.
		Physics.gravity*=15f;
		Duck.renderer.enabled = true;
		State = GameState.none;
		StartCoroutine("Loading");
		IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("GameScene");
		IgaworksUnityPluginAOS.Adbrix.retention("GameScene");
        System.GC.Collect();
	}
	
	void OnDisable () {
		Physics.gravity/=15f;
		Duck.renderer.enabled = false;
		Duck.SetActive(false);
		Ready.Sprite.spriteId = Ready.Sprite.GetSpriteIdByName("ready001");
        Duck.GetComponent<tk2dSprite>().spriteId = Duck.GetComponent<tk2dSprite>().GetSpriteIdByName("catoon-b-005");
        System.GC.Collect();
	}
}

/*
 * Background piece that, after GameSceneObject has been active once, is stepped with pX(-0.2f) on
 * each Play frame and destroyed, not pooled, when its x reaches -55 or less.
 */
using UnityEngine;

public class BG_Move : MonoBehaviour {
	bool GameStart;
	public GameObject GameSceneObject;
	Transform tMyTrans;
	// Use this for initialization
	void OnEnable () {
		if(tMyTrans == null) {
			tMyTrans = transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameSceneObject.activeSelf && !GameStart) {
			GameStart =true;
		}
		if(GameStart &&MonoSingleton<GameScene>.inst.State == GameState.Play) {
			if(transform.position.x <= -55) {
				Destroy(gameObject);
			}else {
				tMyTrans.position = tMyTrans.position.pX(-0.2f);
			}
		}
	}
}

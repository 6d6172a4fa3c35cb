/*
 * Background cloud whose Speed is half its random scale of 0.6 to 1.2, so a bigger cloud gets a
 * larger step. After GameSceneObject has been active once, it is stepped with pX(-Speed) on each
 * Play frame and rerolled when its x reaches -55 or less.
 */
using UnityEngine;

public class BG_CloudMove : MonoBehaviour {
	bool GameStart;
	public GameObject GameSceneObject;
	Transform tMyTrans;
	float Speed =0.05f;
	// Use this for initialization
	void OnEnable () {
		if(tMyTrans == null) {
			tMyTrans = transform;
		}
		Reset();
	}
	void Reset() {
        tMyTrans.localScale = Vector3.one * Random.Range(0.6f, 1.2f);
        tMyTrans.position = tMyTrans.position.sZ(105f - tMyTrans.localScale.x).sY(Random.Range(-5,20));
		Speed = tMyTrans.localScale.x*0.5f;
	}
	// Update is called once per frame
	void Update () {
		// GameStart latches: it stays true even if GameSceneObject is later deactivated.
		if(GameSceneObject.activeSelf && !GameStart) {
			GameStart =true;
		}
		if(GameStart &&MonoSingleton<GameScene>.inst.State == GameState.Play) {
			if(tMyTrans.position.x <= -55) {
                tMyTrans.position = tMyTrans.position.sXY(55f, Random.Range(-5, 20));
				Reset();
			}else {
				tMyTrans.position = tMyTrans.position.pX(-Speed);
			}
		}
	}
}

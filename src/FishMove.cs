/*
 * Fish that is stepped with pX by a random -0.4 to -0.6 on each Play frame, and switched off at x
 * -55 or below or whenever the state is Die.
 */
using UnityEngine;

public class FishMove : MonoBehaviour {
	Transform tMyTrans;
	void OnEnable () {
		if(tMyTrans == null) {
			tMyTrans = transform;
		}
	}
	void Update () {
		if(tMyTrans.position.x <= -55f || MonoSingleton<GameScene>.inst.State == GameState.Die) {
			gameObject.SetActive(false);
		}else if(MonoSingleton<GameScene>.inst.State == GameState.Play){
			tMyTrans.position = tMyTrans.position.pX(-Random.Range(0.4f, 0.6f));
		}
	}
}

/*
 * Tree backdrop that is stepped with pX(-0.125f) during play and wrapped to x 90 below -90. The
 * SeaAttack flag makes sure that, of the several frames whose rounded x is 60, only the first
 * places a sea attack at (50, -18, 80), once per lap.
 */
using UnityEngine;

public class RotationTree : MonoBehaviour {
	bool SeaAttack;
	Vector3 OriPos;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable () {
		OriPos = transform.position;
	}
	void OnDisable () {
		transform.position = OriPos;
	}
	// Update is called once per frame
	void Update () {
		if(MonoSingleton<GameScene>.inst.State == GameState.Play) {
			transform.position = transform.position.pX(-0.125f);
			if(Mathf.Round(transform.position.x)==60 && !SeaAttack) {
				SeaAttack = true;
				MonoSingleton<ObjectManager>.inst.OnSeaAttack(new Vector3(50, -18, 80));
			}
			if(Mathf.Round(transform.position.x)<-90) {
				SeaAttack = false;
				transform.position = transform.position.sX(90);
			}
		}
	}
}

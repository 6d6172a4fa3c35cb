/*
 * City backdrop that is stepped with pX(-0.125f) during play and wrapped to x 90 once it passes
 * -90. Each time its rounded x equals 60 - 20*Count, it has ObjectManager run Warnning with a
 * random obstacle from 0 to 11. These points run from 60 down to -80, after which rich_in blocks
 * further calls until the next wrap.
 */
using UnityEngine;

public class RotationCity : MonoBehaviour {
	public ObjectManager M_Object;
	Vector3 OriPos;
	bool rich_in;
	int Count;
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
			if(Mathf.Round(transform.position.x)<-90) {
				Count = 0;
				rich_in = false;
				transform.position = transform.position.sX(90);
			}
		}
		
		if(Mathf.Round(transform.position.x) == 60-20*Count && !rich_in) {
			if(Count <7) {
				Count++;
			}else {
					rich_in = true;
			}
			M_Object.StartCoroutine("Warnning", Random.Range(0,12));
			
		}
		
	}
}

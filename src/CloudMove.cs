/*
 * Cloud obstacle that moves left by Speed on each Play frame. Past x -40 it returns to x 40 at a
 * random height with a new size, and the size pool widens as Rank.Distance grows. Smaller clouds
 * move faster: 0.4 at scale 0.3, down to 0.2 at scale 1.
 */
using UnityEngine;

public class CloudMove : MonoBehaviour {
	float Speed;
	tk2dSpriteAnimator Anim;
	int i_Size;
	float [] CloudSize = {0.3f, 0.5f, 0.7f, 1f};
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(MonoSingleton<GameScene>.inst.State == GameState.Play) {
			// Lerp with t of 1 returns its second point, so this is a plain shift left by Speed.
			transform.position = Vector3.Lerp(transform.position, transform.position +Vector3.left *Speed,1f);
		}
		if(transform.position.x<-40) {
			// Below 40, size 2 comes only from the one-in-four branch, and above 40 the same holds
			// for size 3. Above 80 a final draw allows any size. At exactly 40 no branch runs and
			// the old i_Size is kept.
			if(MonoSingleton<Rank>.inst.Distance <40) {
				i_Size = Random.Range(0,4);
				if(i_Size<3) {
					i_Size = Random.Range(0,2);
				}else {
					i_Size = Random.Range(0,3);
				}
			}
			if(MonoSingleton<Rank>.inst.Distance >40) {
				i_Size = Random.Range(0,4);
				if(i_Size<3) {
					i_Size = Random.Range(0,3);
				}else {
					i_Size = Random.Range(0,4);
				}
			}
			if(MonoSingleton<Rank>.inst.Distance >80) {
				i_Size = Random.Range(0,4);
			}
			transform.position = new Vector3(40, Random.Range(-10,20), transform.position.z);
			transform.localScale = Vector3.one*CloudSize[i_Size];
			if(i_Size == 0) {
				Speed = 0.4f;
			}else if(i_Size ==1) {
				Speed = 0.3f;
			}else if(i_Size ==2) {
				Speed = 0.25f;
			}else if(i_Size ==3) {
				Speed = 0.2f;
			}
			collider.enabled = true;
			renderer.enabled = true;
		}
	}
	void OnEnable () {
		Anim = GetComponent<tk2dSpriteAnimator>();
		Anim.Play("cloud"+ Random.Range(0,4));
		// Range(0,3) never gives 3, so a newly enabled cloud is at most size 2 and never gets the
		// 0.2 speed.
		i_Size = Random.Range(0,3);
		if(i_Size == 0) {
			Speed = 0.4f;
		}else if(i_Size ==1) {
			Speed = 0.3f;
		}else if(i_Size ==2) {
			Speed = 0.25f;
		}else if(i_Size ==3) {
			Speed = 0.2f;
		}
		transform.localScale = Vector3.one*CloudSize[i_Size];
		collider.enabled = true;
		renderer.enabled = true;
	}
}

/*
 * Plays a timed fly-by of a group of figures during Play. OnEnable puts each figure at its
 * StartPos x, resets its sprite to "s001" and starts SuperManMoving. For the first 1.2 seconds,
 * Update steps each figure through pX(1.3f) while it is short of its EndPos. For the next 0.3
 * seconds, BackMove steps them through pX(-0.5f). After that the attack animation plays and
 * StartMove steps the whole object until its x passes 80, where it deactivates.
 */
using UnityEngine;
using System.Collections;

public class SupermanMove : MonoBehaviour
{
	public Transform[] SuperMan;
	bool StartMove;
	bool BackMove;

	/// <summary>
	/// StartPos and EndPos use the same index as SuperMan, so SuperMan may hold at most four
	/// figures; each EndPos is its StartPos plus 38.
	/// </summary>
	float[] StartPos = new float[4]{-43.8f,-50f,-42.8f,-45f};
	float[] EndPos = new float[4]{-5.8f,-12f,-4.8f,-7f};

	IEnumerator SuperManMoving()
	{
		yield return new WaitForSeconds(1.2f);
		BackMove = true;
		yield return new WaitForSeconds(0.3f);
		for(int i = 0; i < SuperMan.Length; i ++)
		{
			SuperMan[i].GetComponent<tk2dSpriteAnimator>().Play("SuperAttack");
		}
		BackMove = false;
		StartMove = true;
	}

	Transform tMyTrans;

	void OnEnable()
	{
		if(tMyTrans == null)
		{
			tMyTrans = this.transform;
		}
		BackMove = false;
		StartMove = false;
		for(int a = 0; a < SuperMan.Length; a ++)
		{
			SuperMan[a].localPosition = SuperMan[a].localPosition.sX(StartPos[a]);
			SuperMan[a].GetComponent<tk2dSprite>().spriteId = SuperMan[a].GetComponent<tk2dSprite>().GetSpriteIdByName("s001");
		}
		StartCoroutine("SuperManMoving");
	}

	void OnDisable()
	{
		for(int a = 0; a < SuperMan.Length; a ++)
		{
			SuperMan[a].GetComponent<tk2dSpriteAnimator>().Stop();
		}
		// Deactivating the GameObject already halts its coroutines; this explicit stop also covers
		// disabling only this component.
		StopCoroutine("SuperManMoving");
	}

	void Start () {
	
	}

	// Update is called once per frame
	void Update ()
	{
		if (MonoSingleton<GameScene>.inst.State == GameState.Play)
		{
			if (StartMove)
			{
				tMyTrans.position = tMyTrans.position.pX(1.5f);
			}
			else if (!BackMove) 
			{
				for(int a =0; a <  SuperMan.Length; a ++)
				{
					if(SuperMan[a].localPosition.x < EndPos[a])
					{
						SuperMan[a].localPosition = SuperMan[a].localPosition.pX(1.3f);
					}
				}
			}
			else if (BackMove)
			{
				for(int a = 0; a <  SuperMan.Length; a ++)
				{
					SuperMan[a].localPosition = SuperMan[a].localPosition.pX(-0.5f);
				}
			}

			if(tMyTrans.position.x > 80f)
			{
				gameObject.SetActive(false);
			}
		}
		// The Die state removes the fly-by immediately, whatever phase it is in.
		if (MonoSingleton<GameScene>.inst.State == GameState.Die)
			gameObject.SetActive(false);
	}
}

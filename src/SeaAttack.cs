/*
 * Drives a moving hazard in the Play state. Each frame it keeps its audio playing, eases toward
 * one of two heights depending on which half of a one-second WaterIn/WaterOut cycle it is in, and
 * moves left until x drops below -50, where it deactivates itself. OnEnable restarts that cycle
 * and turns its renderer and colliders back on.
 */
using UnityEngine;
using System.Collections;

public class SeaAttack : MonoBehaviour
{
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(MonoSingleton<GameScene>.inst.State == GameState.Play)
		{
			if(!audio.isPlaying)
			{
				audio.Play();
			}
			if(WaterIn)
			{
                transform.position = Move(transform.position, transform.position.sY(-28f), 0.1f);
			}
			if(WaterOut)
			{
                transform.position = Move(transform.position, transform.position.sY(-18f), 0.1f);
			}
			// Lerp with t = 1 returns its second argument, so this is a plain move of 0.4 units
			// left per frame.
			transform.position = Vector3.Lerp(transform.position, transform.position + (Vector3.left * 0.4f),1f);
			if(transform.position.x < -50)
			{
				gameObject.SetActive(false);
			}
		}
		if(MonoSingleton<GameScene>.inst.State == GameState.Ready)
		{
			gameObject.SetActive(false);
		}
	}

	void OnEnable()
	{
		StartCoroutine("SeaUpDown");
		renderer.enabled = true;
		collider.enabled = true;
		transform.GetChild(0).collider.enabled = true;
        transform.localScale = transform.localScale.sXY(1, Random.Range(0.8f, 1.2f)); 
	}

	/// <summary>
	/// Returns start plus timer times the gap to end; with a timer of 0.1, each call covers a tenth
	/// of the remaining gap.
	/// </summary>
	Vector3 Move(Vector3 start, Vector3 end, float timer)
	{
		return (end - start) * timer + start;
	}

	IEnumerator SeaUpDown()
	{
		for(;;)
		{
			WaterOut = false;
			WaterIn = true;
			yield return new WaitForSeconds(0.5f);
			WaterIn = false;
			WaterOut = true;
			yield return new WaitForSeconds(0.5f);
		}
	}

	bool WaterIn;
	bool WaterOut;
}

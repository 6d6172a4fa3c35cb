/*
 * Blinks this object's renderer while enabled, off and on every 0.1 seconds for a 0.2-second
 * cycle; OnDisable stops the loop.
 */
using UnityEngine;
using System.Collections;

public class wanning : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnEnable()
	{
		StartCoroutine("Point");
	}

	void OnDisable()
	{
		StopCoroutine("Point");
	}

	IEnumerator Point()
	{
		for (; ;)
		{
			yield return new WaitForSeconds(0.1f);
			renderer.enabled = false;
			yield return new WaitForSeconds(0.1f);
			renderer.enabled = true;
		}
	}
}

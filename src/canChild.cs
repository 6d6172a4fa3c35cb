/*
 * Passes a Duck-tagged trigger hit on this child to the parent's CanMove component, so the Drop
 * coroutine runs on the parent.
 */
using UnityEngine;

public class canChild : MonoBehaviour 
{
	void Start () {
	
	}
	
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider Other)
	{
		if(Other.collider.tag == "Duck")
		{
			transform.parent.GetComponent<CanMove>().StartCoroutine("Drop");
		}
	}
}

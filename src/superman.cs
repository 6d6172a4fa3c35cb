/*
 * Crashes obstacles this object touches: shark, can and cloud colliders crash the hit object, and
 * a canChild crashes its parent. SuperCrash turns off the object's collider and each direct
 * child's collider, adds one to Rank's Score, plays the crash sound and both Character effects,
 * and hides the renderer if one exists.
 */
using UnityEngine;

public class superman : MonoBehaviour
{
	void Start () 
	{
	
	}

	void SuperCrash(GameObject Obj)
	{
		Obj.collider.enabled = false;
		if(Obj.transform.childCount > 0)
		{
			for(int a = 0; a < Obj.transform.childCount; a ++)
			{
				Obj.transform.GetChild(a).collider.enabled = false;
			}
		}
		MonoSingleton<Rank>.inst.Score ++;
		MonoSingleton<Character>.inst.OnScore(transform.position);
        MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.crash);
		MonoSingleton<Character>.inst.OnTouch(Obj.transform.position);
		if (Obj.renderer != null)
		{
			Obj.renderer.enabled = false;
		}
	}

	void OnTriggerEnter (Collider Other)
	{
		if (Other.tag == "shark")
		{
			SuperCrash (Other.gameObject);
		}
		if(Other.collider.tag == "can")
		{
			SuperCrash(Other.gameObject);
		}
		if(Other.collider.tag == "canChild")
		{
			GameObject Obj = Other.transform.parent.gameObject;
			SuperCrash(Obj);
		}
		if(Other.tag == "cloud")
		{
			SuperCrash(Other.gameObject);
		}
	}
}

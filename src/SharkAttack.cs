/*
 * Runs a shark that leaps while the game is in Play and eats the duck on contact. Update steps it
 * along x and tilts it 2 degrees per frame in a direction set by its vertical velocity. It also
 * starts SharkAttacked, whose first line sets jump, so the two-stage leap launches once per
 * enable. A trigger hit from a Duck-tagged object outside SuperMode replaces the leap with
 * SharkEat. The Ready state or an x below -45 deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class SharkAttack : MonoBehaviour
{
	private tk2dSpriteAnimator Shark;
	private bool jump;
	private float Speed;

	void Update()
	{
		if(MonoSingleton<GameScene>.inst.State == GameState.Ready)
		{
			gameObject.SetActive(false);
		}
		if(MonoSingleton<GameScene>.inst.State == GameState.Play)
		{
			if(transform.position.x < -45)
			{
				gameObject.SetActive(false);
			}

			// Until the first leap, a y below -16 is replaced through sY(-16f); once jump is set,
			// this check stops.
			if(!jump)
			{
				if(transform.position.y < -16f)
					transform.position = transform.position.sY(-16f);
			}

			transform.position = transform.position.pX(-Speed);

			// Subtracting Vector3.back * 2 adds 2 to the z angle, and subtracting Vector3.forward
			// * 2 removes 2. The side switches once the downward speed passes 40.
			if(rigidbody.velocity.y > -40f)
			{
				transform.localRotation = Quaternion.Euler(transform.eulerAngles - (Vector3.back * 2f));
			}
			else
			{
				transform.localRotation = Quaternion.Euler(transform.eulerAngles - (Vector3.forward * 2f));
			}

			// StartCoroutine runs SharkAttacked up to its first yield at once, so jump is already
			// true by the next frame and the leap starts only once.
			if(!jump)
				StartCoroutine("SharkAttacked");
		}
		else
		{
			StopCoroutine("SharkAttacked");
		}
	}

	IEnumerator SharkAttacked()
	{
		jump = true;
		rigidbody.velocity = Vector3.zero;
		// VelocityChange ignores mass, and velocity is zeroed first, so each launch gives exactly
		// 42 upward, then 48 after 0.6 seconds.
		rigidbody.AddForce(Vector3.up * 42f, ForceMode.VelocityChange);
		yield return new WaitForSeconds(0.6f);
		transform.localRotation = Quaternion.Euler(0, 0, 330f);
		rigidbody.velocity = Vector3.zero;
		rigidbody.AddForce(Vector3.up * 48f, ForceMode.VelocityChange);
	}

	Vector3 Move(Vector3 start, Vector3 end, float timer)
	{
		return (end - start) * timer + start;
	}

	void OnEnable()
	{
		// Clearing jump re-arms the leap for this enable, and the collider and renderer come back
		// on.
		jump = false;
		rigidbody.velocity = Vector3.zero;
		transform.localRotation = Quaternion.Euler(0, 0, 330f);
		transform.localScale = Vector3.one;
		collider.enabled = true;
		renderer.enabled = true;
		Shark = GetComponent<tk2dSpriteAnimator>();
		Shark.Play("newattack");
		Speed = 0.9f;
	}

	void OnTriggerEnter(Collider other)
	{
		if(MonoSingleton<GameScene>.inst.State != GameState.Die)
		{
			if(other.tag == "Duck")
			{
				if(!other.GetComponent<Character>().SuperMode)
				{
					StopCoroutine("SharkAttacked");
					Shark.Play("neweat");
					StartCoroutine("SharkEat");
				}
			}
		}
	}

	IEnumerator SharkEat()
	{
		// Being kinematic for 0.5 seconds holds the shark still at 270 degrees. It is then
		// relaunched at 50 upward and turned to 90 degrees half a second later.
		rigidbody.isKinematic = true;
		transform.localRotation = Quaternion.Euler(0, 0, 270);
		yield return new WaitForSeconds(0.5f);
		rigidbody.isKinematic = false;
		rigidbody.velocity = Vector3.zero;
		rigidbody.AddForce(Vector3.up * 50f, ForceMode.VelocityChange);
		yield return new WaitForSeconds(0.5f);
		transform.localRotation = Quaternion.Euler(0,0,90);
	}
}

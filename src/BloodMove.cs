using UnityEngine;

/// <summary>
/// Drifts blood left each frame in Play; hides itself past x -55 or on death.
/// </summary>
public class BloodMove : MonoBehaviour {
	float fSpeed;
	// Use this for initialization
	void Start () {
	}
	void OnEnable () {
		// New speed each time it is reused from a pool, so drops spread out.
		fSpeed = Random.Range(0.4f,0.6f);
	}
	// Update is called once per frame
	void Update () {
		if(transform.position.x <= -55 || MonoSingleton<GameScene>.inst.State == GameState.Die)
		{
			this.gameObject.SetActive(false);
		}
		else if(MonoSingleton<GameScene>.inst.State == GameState.Play)
		{
			// Per-frame step, not scaled by time, so drift speed follows frame rate.
			transform.position = transform.position.pX(-fSpeed);
		}
	}
}

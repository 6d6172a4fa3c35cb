using UnityEngine;

public class CloudPos : MonoBehaviour {
	public Transform [] Cloud;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable () {
		for(int i=0; i<Cloud.Length; i++) {
			// Spaces clouds 10 apart from x = 40 (40, 50, 60…), with y in -10..14.
			Cloud[i].position = new Vector3(40+10*i, Random.Range(-10,15), transform.position.z);
		}
	}
}

using UnityEngine;

public class RichMove : MonoBehaviour {
	public MoveActionScript[] MoveAction;
	public Transform WarnningPosition;
	
	// Use this for initialization
	void Start () {
		// Needs at least two MoveActionScript components. Target 0 is 3.5 left of the warning
		// point, and target 1 returns to the start.
		GetComponent<InterActionController>().InitPosition = transform.position;
		MoveAction = GetComponents<MoveActionScript>();
		MoveAction[0].vMoveTargetPosition
				= WarnningPosition.position.pX(-3.5f);
		MoveAction[1].vMoveTargetPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnEnable () {
	}
}

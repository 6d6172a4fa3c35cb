/*
 * Maps the tree's x position onto a progress bar: x 0 puts the bar at -8 and x -1650 puts it at
 * 19. Once the bar passes 0.6, the boss marker follows it.
 */
using UnityEngine;
public class DistanceBar : MonoBehaviour
{

	public Transform TreePos;
	public Transform Bar;
	public Transform Boss;
	void OnEnable()
	{
		Bar.position = Bar.position.sX(-8  +  ( TreePos.position.x / -1650) * 27);
		if(TreePos.position.x == 0)
		{
			Boss.localPosition = Boss.localPosition.sXYZ(0.6f,0,-0.1f);
		}
	}
	void Start ()
	{
	}
	void Update ()
	{

		Bar.position = Bar.position.sX(-8  +  ( TreePos.position.x / -1650) * 27);
		if( Bar.position.x > 0.6f)
			Boss.localPosition = Bar.localPosition.sZ(-0.1f);
    }
}

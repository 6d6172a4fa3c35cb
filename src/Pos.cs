/*
 * Places DuckObject at one of a set of marker transforms, chosen by the x position of TreePos at
 * the moment this component is enabled. OnEnable does all the work: it resets the duck's scale,
 * reads TreePos.position.x once into DuckDistance, and walks a descending chain of thresholds so
 * that the first threshold the value exceeds picks the marker index. Start and Update are empty,
 * so the placement does not follow later changes to TreePos.
 */
using UnityEngine;

public class Pos : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	/// <summary>
	/// Object that is moved and rescaled; its scale is set back to one on every enable before any
	/// branch runs.
	/// </summary>
	public Transform DuckObject;
	/// <summary>
	/// Marker positions indexed 0 to 24 by the threshold chain. The final else reads index 24, so
	/// the array needs at least 25 entries or a low enough x throws IndexOutOfRangeException.
	/// </summary>
	public Transform[] DuckDistancePos;
	/// <summary>
	/// Snapshot of TreePos x taken in OnEnable and read only there.
	/// </summary>
	float DuckDistance;

	public Transform TreePos;

	void OnEnable()
	{
        // Resetting here means the sX(-1) calls in branches 8 to 15 start from Vector3.one on each
        // enable.
        DuckObject.localScale = Vector3.one;
		DuckDistance = TreePos.position.x;

		// Comparisons are strict and run from highest to lowest, so each band is (lower, upper].
		// For example, x = -100 fails > -90, passes > -150 and picks index 1; exactly -90 also
		// lands on index 1.
		if(DuckDistance > -90)
		{
			DuckObject.position = DuckDistancePos[0].position;
		}
		else if(DuckDistance > -150)
		{
			DuckObject.position = DuckDistancePos[1].position;
		}
        else if (DuckDistance > -215)
        {
            DuckObject.position = DuckDistancePos[2].position;
        }
		else if(DuckDistance > -390)
		{
			DuckObject.position = DuckDistancePos[3].position;
		}
		else if(DuckDistance > -450)
		{
			DuckObject.position = DuckDistancePos[4].position;
		}
		else if(DuckDistance > -510)
		{
			DuckObject.position = DuckDistancePos[5].position;
		}
		else if(DuckDistance > -570)
		{
			DuckObject.position = DuckDistancePos[6].position;
		}
		else if(DuckDistance > -635)
		{
			DuckObject.position = DuckDistancePos[7].position;
		}
		else if(DuckDistance > -690)
		{
			// Indices 8 through 15, covering x from just above -1110 up to -635, are the only ones
			// that also pass the scale through sX(-1).
			DuckObject.position = DuckDistancePos[8].position;
            DuckObject.localScale = DuckObject.localScale.sX(-1);
		}
		else if(DuckDistance > -760)
		{
			DuckObject.position = DuckDistancePos[9].position;
            DuckObject.localScale = DuckObject.localScale.sX(-1);
		}
		else if(DuckDistance > -810)
		{
			DuckObject.position = DuckDistancePos[10].position;
            DuckObject.localScale = DuckObject.localScale.sX(-1);
		}
		else if (DuckDistance > -870)
		{
			DuckObject.position = DuckDistancePos[11].position;
            DuckObject.localScale = DuckObject.localScale.sX(-1);
		}
		else if(DuckDistance > -930)
		{
			DuckObject.position = DuckDistancePos[12].position;
            DuckObject.localScale = DuckObject.localScale.sX(-1);
		}
		else if(DuckDistance > -990)
		{
			DuckObject.position = DuckDistancePos[13].position;
            DuckObject.localScale = DuckObject.localScale.sX(-1);
		}
		else if(DuckDistance > -1050)
		{
			DuckObject.position = DuckDistancePos[14].position;
            DuckObject.localScale = DuckObject.localScale.sX(-1);
		}
		else if(DuckDistance > -1110)
		{
			DuckObject.position = DuckDistancePos[15].position;
            DuckObject.localScale = DuckObject.localScale.sX(-1);
		}
		else if(DuckDistance > -1175)
		{
			DuckObject.position = DuckDistancePos[16].position;
		}
		else if(DuckDistance > -1245)
		{
			DuckObject.position = DuckDistancePos[17].position;
		}
		else if (DuckDistance > -1295)
		{
			DuckObject.position = DuckDistancePos[18].position;
		}
		else if(DuckDistance > -1350)
		{
			DuckObject.position = DuckDistancePos[19].position;
		}
		else if(DuckDistance > -1410)
		{
			DuckObject.position = DuckDistancePos[20].position;
		}
		else if(DuckDistance > -1470)
		{
			DuckObject.position = DuckDistancePos[21].position;
		}
		else if(DuckDistance > -1530)
		{
			DuckObject.position = DuckDistancePos[22].position;
		}
		else if(DuckDistance > -1590)
		{
			DuckObject.position = DuckDistancePos[23].position;
		}
		else
		{
			// Reached when x is -1590 or below; -1590 is also the mark below which TreeMove stops
			// scheduling attacks and warnings.
			DuckObject.position = DuckDistancePos[24].position;
		}
	}
}

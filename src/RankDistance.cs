/*
 * Shows Rank's stored Distance as up to four digit sprites. On each enable it sets each sprite
 * from a name made of "number" plus one digit; element 0 holds the ones digit and element 3 the
 * thousands.
 */
using UnityEngine;

public class RankDistance : MonoBehaviour
{
	public tk2dSprite[] DistanceSprite;
	float DistancePoint;

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnEnable()
	{
		// Every sprite is set to digit 0 first, so places above the value's length show leading
		// zeros, and a distance of zero or less leaves all of them at zero.
		for(int a = 0; a < DistanceSprite.Length; a ++)
		{
			DistanceSprite[a].spriteId = DistanceSprite[a].GetSpriteIdByName("number" + 0);
		}

		DistancePoint = MonoSingleton<Rank>.inst.Distance;
		// Digits come from float division and % with truncating casts. 1234.7 gives 1, then 2 from
		// 234.7/100, 3 from 34.7/10 and 4 from 4.7. This branch needs at least four sprites.
		if(DistancePoint >= 1000)
		{
			DistanceSprite[3].spriteId = DistanceSprite[3].GetSpriteIdByName("number" + (int)(DistancePoint/1000));
			DistanceSprite[2].spriteId = DistanceSprite[2].GetSpriteIdByName("number" + (int)((DistancePoint%1000)/100));
			DistanceSprite[1].spriteId = DistanceSprite[1].GetSpriteIdByName("number" + (int)(((DistancePoint%1000)%100)/10));
			DistanceSprite[0].spriteId = DistanceSprite[0].GetSpriteIdByName("number" + (int)(DistancePoint%10));
		}
		else if(DistancePoint >= 100)
		{
			DistanceSprite[2].spriteId = DistanceSprite[2].GetSpriteIdByName("number" + (int)(DistancePoint/100));
			DistanceSprite[1].spriteId = DistanceSprite[1].GetSpriteIdByName("number" + (int)((DistancePoint%100)/10));
			DistanceSprite[0].spriteId = DistanceSprite[0].GetSpriteIdByName("number" + (int)(DistancePoint%10));
		}
		else if(DistancePoint >= 10)
		{
			DistanceSprite[1].spriteId = DistanceSprite[1].GetSpriteIdByName("number" + (int)(DistancePoint/10));
			DistanceSprite[0].spriteId = DistanceSprite[0].GetSpriteIdByName("number" + (int)(DistancePoint%10));
		}
		else if(DistancePoint > 0)
		{		
			// The cast binds before %, so a value such as 0.6 becomes 0 and keeps the sprite at
			// digit 0.
			DistanceSprite[0].spriteId = DistanceSprite[0].GetSpriteIdByName("number" + (int)DistancePoint%10);
		}
	}
}

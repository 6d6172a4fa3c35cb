/*
 * Shows elapsed Play time, in whole seconds, as a distance on four digit sprites and copies it
 * into Rank.Distance. Update counts only in the Play state, and OnEnable either zeroes the display
 * when Rank.Distance is 0 or redraws the kept value.
 */
using UnityEngine;
public class Distance : MonoBehaviour
{
	public tk2dSprite[] Distances;
	/// <summary>
	/// Unrounded seconds spent in Play; f_Distance is this value rounded.
	/// </summary>
	float f_PlayTime = 0;
	public float f_Distance = 0;
	void OnEnable()
	{
		if(MonoSingleton<Rank>.inst.Distance == 0)
		{
			f_Distance = 0;
			f_PlayTime = 0;
			for(int i=0; i < Distances.Length; i++)
			{
				// Digit sprites are looked up by the name "number" plus the digit.
				Distances[i].spriteId = Distances[i].GetSpriteIdByName("number" + 0);
			}
		}else
		{
			f_Distance = MonoSingleton<Rank>.inst.Distance;
			// Index 0 is the ones digit. For 1234, the steps /1000, %1000/100, %1000%100/10 and
			// %10 give 1, 2, 3 and 4. Shorter values leave the higher sprites as they were.
			if (f_Distance >= 1000)
			{
	            Distances[3].spriteId = Distances[3].GetSpriteIdByName("number" + (int)(f_Distance / 1000));
	            Distances[2].spriteId = Distances[2].GetSpriteIdByName("number" + (int)((f_Distance % 1000) / 100));
	            Distances[1].spriteId = Distances[1].GetSpriteIdByName("number" + (int)((f_Distance % 1000 % 100) / 10));
	            Distances[0].spriteId = Distances[0].GetSpriteIdByName("number" + (int)(f_Distance % 10));
			}
			else if (f_Distance >= 100)
			{
	            Distances[2].spriteId = Distances[2].GetSpriteIdByName("number" + (int)(f_Distance / 100));
	            Distances[1].spriteId = Distances[1].GetSpriteIdByName("number" + (int)((f_Distance % 100) / 10));
	            Distances[0].spriteId = Distances[0].GetSpriteIdByName("number" + (int)(f_Distance % 10));
			}
			else if (f_Distance >= 10)
			{
	            Distances[1].spriteId = Distances[1].GetSpriteIdByName("number" + (int)(f_Distance / 10));
	            Distances[0].spriteId = Distances[0].GetSpriteIdByName("number" + (int)(f_Distance % 10));
			}
			else if(f_Distance > 0)
			{
	            Distances[0].spriteId = Distances[0].GetSpriteIdByName("number" + (int)f_Distance % 10);
			}
		}
	}
	void Update()
	{
		if(MonoSingleton<GameScene>.inst.State == GameState.Play)
		{
			f_PlayTime += Time.deltaTime;
			// Mathf.Round sends halves to the even number, so 2.5 s shows as 2 and 3.5 s as 4.
			f_Distance = Mathf.Round(f_PlayTime);
			MonoSingleton<Rank>.inst.Distance = f_Distance;
			if (f_Distance >= 1000)
			{
	            Distances[3].spriteId = Distances[3].GetSpriteIdByName("number" + (int)(f_Distance / 1000));
	            Distances[2].spriteId = Distances[2].GetSpriteIdByName("number" + (int)((f_Distance % 1000) / 100));
	            Distances[1].spriteId = Distances[1].GetSpriteIdByName("number" + (int)((f_Distance % 1000 % 100) / 10));
	            Distances[0].spriteId = Distances[0].GetSpriteIdByName("number" + (int)(f_Distance % 10));
			}
			else if (f_Distance >= 100)
			{
	            Distances[2].spriteId = Distances[2].GetSpriteIdByName("number" + (int)(f_Distance / 100));
	            Distances[1].spriteId = Distances[1].GetSpriteIdByName("number" + (int)((f_Distance % 100) / 10));
	            Distances[0].spriteId = Distances[0].GetSpriteIdByName("number" + (int)(f_Distance % 10));
			}
			else if (f_Distance >= 10)
			{
	            Distances[1].spriteId = Distances[1].GetSpriteIdByName("number" + (int)(f_Distance / 10));
	            Distances[0].spriteId = Distances[0].GetSpriteIdByName("number" + (int)(f_Distance % 10));
			}
			else if(f_Distance > 0)
			{
	            Distances[0].spriteId = Distances[0].GetSpriteIdByName("number" + (int)f_Distance % 10);
			}
		}


	}
}

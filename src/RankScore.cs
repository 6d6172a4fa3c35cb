/*
 * Shows Rank's integer Score as up to four digit sprites each time it is enabled. It uses the same
 * leading-zero reset and "number"-plus-digit name lookup as the distance display, with element 0
 * as the ones digit.
 */
using UnityEngine;

public class RankScore : MonoBehaviour
{
	public tk2dSprite[] ScoreSprite;
	int ScorePoint;

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnEnable()
	{
		// Reset to zero so unused high places read 0 and a score of 0 needs no branch.
		for(int a = 0; a < ScoreSprite.Length; a ++)
		{
			ScoreSprite[a].spriteId = ScoreSprite[a].GetSpriteIdByName("number" + 0);
		}

        ScorePoint = MonoSingleton<Rank>.inst.Score;
		// Integer division and % split the digits. For example, 587 takes the next branch and sets
		// [2] to 5, [1] to 8 and [0] to 7.
		if(ScorePoint >= 1000)
		{
			ScoreSprite[3].spriteId = ScoreSprite[3].GetSpriteIdByName("number" + ScorePoint/1000);
			ScoreSprite[2].spriteId = ScoreSprite[2].GetSpriteIdByName("number" + (ScorePoint%1000)/100);
			ScoreSprite[1].spriteId = ScoreSprite[1].GetSpriteIdByName("number" + ((ScorePoint%1000)%100)/10);
			ScoreSprite[0].spriteId = ScoreSprite[0].GetSpriteIdByName("number" + ScorePoint%10);
		}
		else if(ScorePoint >= 100)
		{
			ScoreSprite[2].spriteId = ScoreSprite[2].GetSpriteIdByName("number" + ScorePoint/100);
			ScoreSprite[1].spriteId = ScoreSprite[1].GetSpriteIdByName("number" + (ScorePoint%100)/10);
			ScoreSprite[0].spriteId = ScoreSprite[0].GetSpriteIdByName("number" + ScorePoint%10);
		}
		else if(ScorePoint >= 10)
		{
			ScoreSprite[1].spriteId = ScoreSprite[1].GetSpriteIdByName("number" + ScorePoint/10);
			ScoreSprite[0].spriteId = ScoreSprite[0].GetSpriteIdByName("number" + ScorePoint%10);
		}
		else if(ScorePoint > 0)
		{
			ScoreSprite[0].spriteId = ScoreSprite[0].GetSpriteIdByName("number" + ScorePoint%10);
		}
	}
}

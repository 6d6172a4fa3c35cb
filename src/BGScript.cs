/*
 * Cross-fades a row of background sprites as the run distance grows, going back to the first
 * sprite after the last fade or on BGReset. Update watches Rank's Distance while the main scene
 * object is active. At each threshold it shows the next sprite under the current one and fades the
 * current one out. BGChange marks a fade in progress and blocks new thresholds until that fade
 * ends.
 */
using UnityEngine;

public class BGScript : MonoBehaviour {
    public tk2dSprite[] sprBG;
    float Alpha;
    bool BGChange;
    public float BGNum;
    int BGCount;
	// Use this for initialization
	void Start () {
	
	}

   /// <summary>
   /// Puts every sprite's color through sA(1), hides all but the first sprite and zeroes every
   /// counter, BGNum included.
   /// </summary>
   public void BGReset()
    {
        for (int i = 0; i < sprBG.Length; i++)
        {
            sprBG[i].color = sprBG[i].color.sA(1);
            sprBG[i].gameObject.SetActive(false);
        }
        sprBG[0].gameObject.SetActive(true);
        BGChange = false;
        Alpha = 0;
        BGNum = 0;
        BGCount = 0;
    }
	// Update is called once per frame
	void Update () {
        if (MonoSingleton<MainManager>.inst.Scene.activeSelf)
        {
            // Thresholds are 30, 75, 120 and so on: BGNum 0 gives 30, and BGNum 1 gives 30 + 45 =
            // 75. The array needs a sprite at BGCount + 1, so it must hold at least two.
            if (Mathf.Round(30 + BGNum * 45) == MonoSingleton<Rank>.inst.Distance && !BGChange)
            {
                BGNum++;
                BGChange = true;
                sprBG[BGCount + 1].gameObject.SetActive(true);
            }
            if (BGChange)
            {
                // Frame time, so the fade reaches zero alpha after 5 seconds at any frame rate.
                Alpha += Time.deltaTime;
                sprBG[BGCount].color = sprBG[BGCount].color.sA(1 - (Alpha/5));
                if (sprBG[BGCount].color.a <= 0)
                {
                    // With four sprites the fades advance BGCount from 0 to 1 and then to 2. The
                    // fade of index 2 then wraps back to sprite 0, while BGNum keeps counting up.
                    if (BGCount < sprBG.Length - 2)
                    {
                        sprBG[BGCount].gameObject.SetActive(false);
                        BGChange = false;
                        Alpha = 0;
                        BGCount++;
                    }
                    else
                    {
                        for (int i = 0; i < sprBG.Length; i++)
                        {
                            sprBG[i].color = sprBG[i].color.sA(1);
                            sprBG[i].gameObject.SetActive(false);
                        }
                        sprBG[0].gameObject.SetActive(true);
                        BGChange = false;
                        Alpha = 0;
                        BGCount = 0;
                    }
                   
                }
            }
        }
	}
}

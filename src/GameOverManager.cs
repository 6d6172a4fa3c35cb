using UnityEngine;
using IgaworksUnityPluginAOS;
public class GameOverManager : MonoBehaviour
{
	public GameObject GameScene;
	public GameObject Water;
	public GameObject tree;
	public GameObject Title;
	public GameObject ContinueBtn;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
	/// <summary>
	/// Entering game over posts distance and score to the leaderboard; the continue button appears
	/// only while ContinueCount is at most 1.
	/// </summary>
	void OnEnable()
	{
        Adbrix.firstTimeExperience("GameOverScene");
        Adbrix.retention("GameOverScene");
		
		MonoSingleton<GoogleRank>.inst.Rank((int)MonoSingleton<Rank>.inst.Distance,MonoSingleton<Rank>.inst.Score);
		
        if (MonoSingleton<MainManager>.inst.ContinueCount > 1)
        {
            ContinueBtn.SetActive(false);
        }
        else
        {
            ContinueBtn.SetActive(true);
        }
        // With Rich_Life at 0 (the ending) the game scene is left as it is and the title hidden.
        if (MonoSingleton<Rank>.inst.Rich_Life == 0)
        {
            audio.PlayOneShot(MonoSingleton<audiomanager>.inst.good);
            Title.SetActive(false);
        }
        else
        {
            audio.Play();
			GameScene.SetActive(false);
            Title.SetActive(true);
        }
	}
	/// <summary>
	/// Resets the whole run to title state, including the boss energy, then shows the interstitial.
	/// </summary>
	void Btn_Back()
	{
		MonoSingleton<MainManager>.inst.BG.BGReset();
		MonoSingleton<MainManager>.inst.ContinueCount = 0;
		MonoSingleton<Rank>.inst.Distance = 0;
		MonoSingleton<Rank>.inst.Score = 0;
		MonoSingleton<Rank>.inst.LifeCount = 0;
		MonoSingleton<Rank>.inst.Rich_Life = 3;
		MonoSingleton<MainManager>.inst.TreeObject.gameObject.SetActive(false);
		MonoSingleton<MainManager>.inst.TitleScene.SetActive(true);
		MonoSingleton<MainManager>.inst.GameOverScene.SetActive(false);
		MonoSingleton<MainManager>.inst.RollingMap.SetActive(false);
		MonoSingleton<MainManager>.inst.TreeObject.gameObject.SetActive(true);
		MonoSingleton<AdmobManager>.inst.interstitial.Show();
		
	}
	/// <summary>
	/// Requests a new interstitial on leaving if none is loaded, so the next game over has one
	/// ready.
	/// </summary>
	void OnDisable()
	{
		if(!MonoSingleton<AdmobManager>.inst.interstitial.IsLoaded())
		{
			MonoSingleton<AdmobManager>.inst.ResetAD();
		}
	}
	void Ranking()
	{
		MonoSingleton<GoogleRank>.inst.ShowLeaderboardView();
	}
}

using UnityEngine;

public class Rank : MonoSingleton<Rank>
{
	public int Score;
	public float Distance;
	public int LifeCount;
    public float Rich_Life;

	void Start () 
	{
	}
	
	void Update () 
	{
	
	}

	/// <summary>
	/// Values reset on every enable: no score, distance or lives, and the boss energy full at 3.
	/// </summary>
	void OnEnable()
	{
		Score = 0;
		Distance = 0;
        Rich_Life = 3;
		LifeCount = 0;
	}

	/// <summary>
	/// Toggling GameScene off and on reruns every OnEnable in it, restarting the round.
	/// </summary>
	public void ReRun()
	{
		MonoSingleton<MainManager>.inst.GameScene.SetActive(false);
		MonoSingleton<MainManager>.inst.GameScene.SetActive(true);
	}
	
}

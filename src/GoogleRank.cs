/*
 * Posts a distance and a score to their two leaderboards through Social, with no callback for the
 * result, and opens the platform's leaderboard view.
 */
using UnityEngine;

/// <summary>
/// The two leaderboards, distance and score.
/// </summary>
public class GoogleRank : MonoSingleton<GoogleRank>
{
	public const string DistanceBoard = "YOUR_DISTANCE_BOARD_ID";
	public const string ScoreBoard = "YOUR_SCORE_BOARD_ID";

	public void Rank(int distance, int score)
	{
		Social.ReportScore(distance, DistanceBoard, null);
		Social.ReportScore(score, ScoreBoard, null);
	}

	public void ShowLeaderboardView()
	{
		Social.ShowLeaderboardUI();
	}
}

using UnityEngine;

/// <summary>
/// The play state kept in GameScene.State.
/// </summary>
public enum GameState
{
	none = 0,
	Play,
	Pause,
	Die,
	Ready
}

// Stand-in for the 2D Toolkit plug-in (tk2dSprite, tk2dSpriteAnimator, tk2dUIProgressBar): sprites
// from a placeholder collection where each name has its own id, clips by name, and a progress bar.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
	public int spriteId;
	public Color color = Color.white;

	/// <summary>The placeholder collection gives each name its own id.</summary>
	public int GetSpriteIdByName(string name)
	{
		int id;
		if (!ids.TryGetValue(name, out id))
		{
			id = ids.Count + 1;
			ids[name] = id;
		}
		return id;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	string clip = "default";
	bool playing;

	public tk2dSprite Sprite { get { return GetComponent<tk2dSprite>(); } }
	public void Play() { Play(clip); }
	public void Play(string name) { PlayFromFrame(name, 0); }
	public void PlayFromFrame(int frame) { PlayFromFrame(clip, frame); }
	/// <summary>Placeholder clips have no frames to show: the clip plays until another is played or it is stopped.</summary>
	public void PlayFromFrame(string name, int frame)
	{
		clip = name;
		playing = true;
	}
	public bool IsPlaying(string name) { return playing && clip == name; }
	public void Stop() { playing = false; }
	public void StopAndResetFrame() { playing = false; }
}

public class tk2dUIProgressBar : MonoBehaviour
{
	float value;
	/// <summary>Kept within 0..1.</summary>
	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); }
	}
}

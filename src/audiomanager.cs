using UnityEngine;

/// <summary>
/// The sound effects the scripts play, and the AudioSource of its object.
/// </summary>
public class audiomanager : MonoSingleton<audiomanager>
{
	public AudioClip crash;
	public AudioClip waterin;
	public AudioClip die;
	public AudioClip ItemEat;
	public AudioClip fire;
	public AudioClip eat;
	public AudioClip pointUp;
	public AudioClip drop;
	public AudioClip good;
	public AudioClip end_boom;
	public AudioClip airplane;
	public AudioClip[] shik;
	public AudioClip[] thunder;
	public AudioClip[] fly;
}

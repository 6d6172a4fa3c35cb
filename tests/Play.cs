using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scene that the example builds, in a world of its own: built and loaded here,
/// ended afterwards. What the stand-ins print is kept in Output.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly StringWriter Output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play()
	{
		Console.SetOut(Output);
		Environment.SetEnvironmentVariable("INSTALLED_APPS", null);
		UnityEngine.Random.seed = 7;
		World.Build();
		Engine.Load();
	}

	public void Dispose()
	{
		Engine.End();
		Console.SetOut(console);
	}

	protected static void Do(string command) { World.Command(command); }
	protected static GameObject Find(string name) { return Engine.Find(name); }
	protected static Rank Rank { get { return MonoSingleton<Rank>.inst; } }
	protected static GameScene Game { get { return MonoSingleton<GameScene>.inst; } }
	protected static Character Duck { get { return MonoSingleton<Character>.inst; } }

	/// <summary>Title Play, then the duck appears (1 s title slide, 1.45 s ready).</summary>
	protected static void EnterGame()
	{
		Do("Title Play");
		Do("wait 2.5");
	}

	/// <summary>The first tap starts play; the duck is then held kinematic at height y, away from the clouds.</summary>
	protected static void Hover(float y)
	{
		Do("tap");
		Find("CloudPos").SetActive(false);
		Duck.rigidbody.isKinematic = true;
		Duck.transform.position = Duck.transform.position.sY(y);
	}

	/// <summary>A copy of the scene's template, handed out by the game's own pool at a position.</summary>
	protected static GameObject Spawn(string template, Vector3 position)
	{
		GameObject obj = new ObjectRecycler(Find(template), 1, Find("Objects").transform).nextFree;
		obj.transform.position = position;
		return obj;
	}

	protected static void AssertNear(float expected, float actual, float tolerance = 0.01f)
	{
		Assert.InRange(actual, expected - tolerance, expected + tolerance);
	}

	/// <summary>The active copy of a template in the pools' parent.</summary>
	protected static GameObject Live(string name)
	{
		Transform objects = Find("Objects").transform;
		for (int i = 0; i < objects.childCount; i++)
		{
			GameObject child = objects.GetChild(i).gameObject;
			if (child.name == name && child.activeSelf)
				return child;
		}
		return null;
	}

	/// <summary>The promoted app's package, read from the store address that the title's button opens.</summary>
	protected string PromotedApp()
	{
		Do("Title AppJump");
		string text = Output.ToString();
		int at = text.LastIndexOf("?id=") + 4;
		return text.Substring(at, text.IndexOf('\n', at) - at).Trim();
	}

	protected static int SpriteId(string name) { return Find("Digit0").GetComponent<tk2dSprite>().GetSpriteIdByName(name); }
}

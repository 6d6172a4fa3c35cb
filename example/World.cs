/*
 * Builds, in code, a tree of game objects for the game's scripts, and drives it with text
 * commands. Build must run first. It makes the roots Main, audiomanager, Rank, Prolog and Scene,
 * and puts the title, game, game-over, ending and stop screens under Scene. It points each
 * script's fields at the objects it needs and leaves the pool templates and most screens inactive.
 * Command turns one line into an Engine call. Status reads which screens are active, plus the
 * Rank, GameScene and Character singletons, as one line of text. Both find objects only by the
 * names Build gave them.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds in code the scene that Unity would load: every object, component, tag, collider and field
/// that the game's scripts use, with placeholder art (blank clips, sprite names). Pool templates are
/// inactive.
/// </summary>
public static class World
{
	/// <summary>
	/// Status checks these names in this order. Each must match a screen object that Build creates
	/// under Scene, because Status reads activeInHierarchy on whatever Engine.Find returns for it.
	/// </summary>
	static readonly string[] Screens = { "Title", "Game", "GameOver", "Ending", "Stop" };

	/// <summary>
	/// With a null parent the object is a root, so its local position is also its world position.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// A pool template sits at local z 80 under its parent, gets its tag and is deactivated before
	/// its Renderer is added. Every component the caller adds later therefore sits on an inactive
	/// object.
	/// </summary>
	static GameObject Template(string name, GameObject parent, string tag)
	{
		GameObject go = Make(name, parent, 0, 0, 80);
		go.tag = tag;
		go.SetActive(false);
		go.AddComponent<Renderer>();
		return go;
	}

	/// <summary>
	/// The depth is always 1, so only width and height vary. The trigger flag chooses between
	/// reporting overlaps and blocking.
	/// </summary>
	static Collider Box(GameObject go, float width, float height, bool trigger)
	{
		Collider c = go.AddComponent<Collider>();
		c.size = new Vector3(width, height, 1);
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// Kinematic bodies are moved by scripts rather than by forces, and gravity is switched on per
	/// body.
	/// </summary>
	static Rigidbody Body(GameObject go, bool kinematic, bool gravity)
	{
		Rigidbody r = go.AddComponent<Rigidbody>();
		r.isKinematic = kinematic;
		r.useGravity = gravity;
		return r;
	}

	/// <summary>
	/// A clip carries only its name, so the tests tell which clip is set by reading clip.name.
	/// </summary>
	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	/// <summary>
	/// The name "shik" yields two clips, named shik0 and shik1.
	/// </summary>
	static AudioClip[] Clips(string name)
	{
		return new AudioClip[] { Clip(name + "0"), Clip(name + "1") };
	}

	/// <summary>
	/// The four digit sprites are placed right to left, 2 units apart: Digit0 at x 0, Digit1 at -2
	/// and Digit3 at -6. Index 0 holds the ones digit, so 1234 shows as number4, number3, number2,
	/// number1 in index order.
	/// </summary>
	static tk2dSprite[] Digits(GameObject parent)
	{
		tk2dSprite[] digits = new tk2dSprite[4];
		for (int i = 0; i < digits.Length; i++)
			digits[i] = Make("Digit" + i, parent, -2 * i, 0, 0).AddComponent<tk2dSprite>();
		return digits;
	}

	/// <summary>
	/// Gives the object count MoveActionScript steps with Index 0 to count-1, all lasting fTime.
	/// For example, Slider("Rich", ..., 2, 1) yields two one-second moves with indexes 0 and 1. The
	/// controller runs the steps in Index order.
	/// </summary>
	static InterActionController Slider(string name, GameObject parent, float x, float y, float z, int count, float fTime)
	{
		GameObject go = Make(name, parent, x, y, z);
		go.AddComponent<Renderer>();
		InterActionController controller = go.AddComponent<InterActionController>();
		for (int i = 0; i < count; i++)
		{
			MoveActionScript move = go.AddComponent<MoveActionScript>();
			move.Index = i;
			move.fTime = fTime;
		}
		return controller;
	}

	/// <summary>
	/// Objects are created before any field points at them. Game is made early, while inactive,
	/// because the background movers take it as GameSceneObject before GameScene is added to it.
	/// The last block hands MainManager and Character the screens made along the way.
	/// </summary>
	public static void Build()
	{
		GameObject main = Make("Main", null, 0, 0, 0);
		MainManager mainManager = main.AddComponent<MainManager>();
		mainManager.AudioManager = main.AddComponent<AudioSource>();

		// This separate root holds every sound effect. Each of the three array fields gets two
		// variants.
		GameObject sound = Make("audiomanager", null, 0, 0, 0);
		sound.AddComponent<AudioSource>();
		audiomanager clips = sound.AddComponent<audiomanager>();
		clips.crash = Clip("crash");
		clips.waterin = Clip("waterin");
		clips.die = Clip("die");
		clips.ItemEat = Clip("ItemEat");
		clips.fire = Clip("fire");
		clips.eat = Clip("eat");
		clips.pointUp = Clip("pointUp");
		clips.drop = Clip("drop");
		clips.good = Clip("good");
		clips.end_boom = Clip("end_boom");
		clips.airplane = Clip("airplane");
		clips.shik = Clips("shik");
		clips.thunder = Clips("thunder");
		clips.fly = Clips("fly");

		// Rank lives on its own root outside Scene. Status and the tests reach it through
		// MonoSingleton<Rank>.inst.
		Make("Rank", null, 0, 0, 0).AddComponent<Rank>();
		GameObject prolog = Make("Prolog", null, 0, 0, 0);
		prolog.SetActive(false);

		GameObject scene = Make("Scene", null, 0, 0, 0);
		GameObject game = Make("Game", scene, 0, 0, 0);
		// Game starts inactive. The tests expect it to appear only after the Title Play command.
		game.SetActive(false);

		// Backgrounds.
		BGScript bg = Make("BG", scene, 0, 0, 100).AddComponent<BGScript>();
		// There are four background layers and only BG0 starts active. The tests expect BG1 to
		// switch on and BG0 to fade out once Rank.Distance is 30.
		bg.sprBG = new tk2dSprite[4];
		for (int i = 0; i < bg.sprBG.Length; i++)
		{
			bg.sprBG[i] = Make("BG" + i, bg.gameObject, 0, 0, 0).AddComponent<tk2dSprite>();
			bg.sprBG[i].gameObject.SetActive(i == 0);
		}
		GameObject sky = Make("BG_Offset", scene, 0, 0, 110);
		sky.AddComponent<Renderer>();
		sky.AddComponent<BG_Offset>();
		Make("BG_Move", scene, 30, -10, 95).AddComponent<BG_Move>().GameSceneObject = game;
		Make("BG_Cloud", scene, 20, 10, 104).AddComponent<BG_CloudMove>().GameSceneObject = game;
		// The two water tiles are laid end to end: WaterTile0 at x 0 and WaterTile1 at x 55.998.
		for (int i = 0; i < 2; i++)
			Make("WaterTile" + i, scene, 55.998f * i, -20, 50).AddComponent<water_Move>().GameSceneObject = game;
		// Water is a tagged solid box 200 wide at y -22. GameOverManager also receives it.
		GameObject water = Make("Water", scene, 0, -22, 50);
		water.tag = "water";
		Box(water, 200, 10, false);

		// The forest and the rolling map.
		GameObject tree = Make("Tree", scene, 0, 0, 90);
		TreeMove treeMove = tree.AddComponent<TreeMove>();
		treeMove.GameSceneObject = game;
		// The slider has a single step, so GetComponent returns that step.
		treeMove.Tree_Object = new MoveActionScript[] { Slider("TreeTop", tree, 0, 0, 0, 1, 1).GetComponent<MoveActionScript>() };
		// RollingMap starts inactive. The tests expect it to turn on once the Tree has moved past
		// x -1590.4, after which RotationCity and RotationTree, both at x 90, take over.
		GameObject rolling = Make("RollingMap", scene, 0, 0, 90);
		rolling.SetActive(false);
		treeMove.RollingMap = rolling;
		RotationCity city = Make("RotationCity", rolling, 90, 0, 0).AddComponent<RotationCity>();
		Make("RotationTree", rolling, 90, 0, 0).AddComponent<RotationTree>();

		// The title.
		GameObject title = Make("Title", scene, 0, 0, 0);
		TitleScene titleScene = title.AddComponent<TitleScene>();
		titleScene.TitleBtn = Slider("TitleBtn", title, 0, 30, 0, 1, 0.5f);
		titleScene.CopyRight = Slider("CopyRight", title, 0, -40, -60, 1, 0.5f);
		titleScene.AD = Slider("AD", title, 0, -40, -55, 1, 0.5f);
		titleScene.TitleBtn.isEnableAction = true;
		titleScene.CopyRight.isEnableAction = true;
		titleScene.AD.isEnableAction = true;

		// The game scene.
		GameScene gameScene = game.AddComponent<GameScene>();
		game.AddComponent<AudioSource>();
		// The tests expect BG on a normal start and BG2 when the boss energy is nearly empty.
		gameScene.BG = Clip("BG");
		gameScene.BG1 = Clip("BG1");
		gameScene.BG2 = Clip("BG2");
		// Ready is inactive and has its own AudioSource. GameScene reaches it only through the
		// animator field.
		GameObject ready = Make("Ready", game, 0, 5, 0);
		ready.SetActive(false);
		ready.AddComponent<tk2dSprite>();
		ready.AddComponent<AudioSource>();
		gameScene.Ready = ready.AddComponent<tk2dSpriteAnimator>();
		// Three life icons, 3 units apart from x -35, all start hidden. With Rank.LifeCount 3 the
		// tests expect Life2 to show, and to hide again when a life is lost.
		gameScene.Life = new GameObject[3];
		for (int i = 0; i < gameScene.Life.Length; i++)
		{
			gameScene.Life[i] = Make("Life" + i, game, -35 + 3 * i, 22, 0);
			gameScene.Life[i].SetActive(false);
		}
		GameObject objects = Make("Objects", game, 0, 0, 0);
		// Character, ObjectManager and RichMove share WarnningPos at x 35, so warnings and the
		// boss line up on one x.
		GameObject warnningPos = Make("WarnningPos", game, 35, 0, 0);

		// The duck starts inactive at (-15, -0.57, -0.1) and has a solid box with gravity off. The
		// tests expect it to reappear at that local position after each Ready, and to have gravity
		// on after the first tap.
		GameObject duck = Make("Duck", game, -15, -0.57f, -0.1f);
		duck.SetActive(false);
		duck.tag = "Duck";
		duck.AddComponent<tk2dSprite>();
		duck.AddComponent<tk2dSpriteAnimator>();
		Body(duck, false, false);
		Box(duck, 3, 3, false);
		duck.AddComponent<Renderer>();
		duck.AddComponent<AudioSource>();
		Character character = duck.AddComponent<Character>();
		gameScene.Duck = duck;
		// SuperMode and CanCrash are hidden children of the duck, so they move with it.
		character.SuperModeObject = Make("SuperMode", duck, 0, 0, 0);
		character.SuperModeObject.SetActive(false);
		character.CanCrashObject = Make("CanCrash", duck, 0, 0, 0);
		character.CanCrashObject.SetActive(false);
		character.AttackPoint = Make("AttackPoint", duck, 3, 0, 0).transform;
		character.Swimming = new tk2dSpriteAnimator[2];
		for (int i = 0; i < character.Swimming.Length; i++)
		{
			character.Swimming[i] = Make("Swimming" + i, duck, 0, -1, 0).AddComponent<tk2dSpriteAnimator>();
			character.Swimming[i].gameObject.SetActive(false);
		}
		character.Life = Make("LifeBar", game, -20, 22, 0).AddComponent<tk2dUIProgressBar>();
		character.UI_Touch = Make("UI_Touch", game, 0, -5, 0);
		character.UI_Touch.SetActive(false);
		character.PlayBtn = Make("PlayBtn", game, 0, 0, 0);
		character.PlayBtn.SetActive(false);
		character.WarnningPos = warnningPos.transform;
		character.tObjectParent = objects.transform;
		// Distance shows Rank.Distance through four digit sprites, with index 0 as the ones digit.
		Make("Distance", game, 30, 22, 0).AddComponent<Distance>().Distances = Digits(Make("Digits", game, 30, 22, 0));

		// The pools' templates.
		ObjectManager objectManager = objects.AddComponent<ObjectManager>();
		// One ObjectManager serves the tree, the city and the pools. Its shared fields are set
		// before any template is made.
		treeMove.M_Object = objectManager;
		city.M_Object = objectManager;
		objectManager.tObjectParent = objects.transform;
		objectManager.WarnningPos = warnningPos.transform;
		objectManager.pf_Super = Template("super", objects, "super");
		objectManager.pf_Superman = Template("supermanItem", objects, "supermanItem");
		objectManager.pf_Attack = Template("attackItem", objects, "attackItem");
		objectManager.pf_Fish = Template("fish", objects, "fish");
		// The four item templates share FishMove and a 3 by 3 trigger box.
		foreach (GameObject item in new GameObject[] { objectManager.pf_Super, objectManager.pf_Superman, objectManager.pf_Attack, objectManager.pf_Fish })
		{
			item.AddComponent<FishMove>();
			Box(item, 3, 3, true);
		}
		// There are twelve can templates, can0 to can11. Each is a trigger tagged can, with a
		// canChild trigger box two units above it.
		objectManager.pf_Object = new GameObject[12];
		for (int i = 0; i < objectManager.pf_Object.Length; i++)
		{
			GameObject can = Template("can" + i, objects, "can");
			Body(can, false, false);
			Box(can, 3, 3, true);
			can.AddComponent<AudioSource>();
			can.AddComponent<CanMove>();
			GameObject part = Make("canChild", can, 0, 2, 0);
			part.tag = "canChild";
			Box(part, 2, 1, true);
			part.AddComponent<canChild>();
			objectManager.pf_Object[i] = can;
		}
		objectManager.pf_Warning = Template("warning", objects, "Untagged");
		objectManager.pf_Warning.AddComponent<wanning>();
		// The sea wave reuses the can and canChild tags, with a larger 8 by 6 box and a 4 by 2
		// crest.
		GameObject wave = Template("seaWave", objects, "can");
		Box(wave, 8, 6, true);
		wave.AddComponent<AudioSource>();
		wave.AddComponent<SeaAttack>();
		GameObject crest = Make("crest", wave, 0, 3, 0);
		crest.tag = "canChild";
		Box(crest, 4, 2, true);
		objectManager.pf_SeaAttack = wave;
		character.pf_touch = Template("touch", objects, "Untagged");
		character.pf_one = Template("one", objects, "Untagged");
		GameObject shark = Template("shark", objects, "shark");
		// The shark is moved off the default template spot to (50, -16, 80). It is the only
		// template whose body uses gravity.
		shark.transform.localPosition = new Vector3(50, -16, 80);
		Body(shark, false, true);
		Box(shark, 6, 6, true);
		shark.AddComponent<tk2dSpriteAnimator>();
		shark.AddComponent<SharkAttack>();
		character.pf_shark = shark;
		GameObject shot = Template("shot", objects, "attack");
		Body(shot, true, false);
		Box(shot, 2, 2, true);
		shot.AddComponent<AttackItem>();
		character.pf_fireAttack = shot;
		GameObject group = Template("supermanGroup", objects, "Untagged");
		SupermanMove supermanMove = group.AddComponent<SupermanMove>();
		// Four members stand 6 units apart, downward from y 9, all at local x -45. Each is a
		// kinematic trigger tagged Superman.
		supermanMove.SuperMan = new Transform[4];
		for (int i = 0; i < supermanMove.SuperMan.Length; i++)
		{
			GameObject member = Make("superman" + i, group, -45, 9 - 6 * i, 0);
			member.tag = "Superman";
			member.AddComponent<Renderer>();
			member.AddComponent<tk2dSprite>();
			member.AddComponent<tk2dSpriteAnimator>();
			Body(member, true, false);
			Box(member, 4, 4, true);
			member.AddComponent<superman>();
			supermanMove.SuperMan[i] = member.transform;
		}
		character.pf_superman = group;
		// greenCloud is used only by Rich_energy below, so it is made before the boss block.
		GameObject greenCloud = Template("greenCloud", objects, "Untagged");

		// The boss.
		InterActionController richController = Slider("Rich", game, 60, 0, 70, 2, 1);
		GameObject rich = richController.gameObject;
		RichMove richMove = rich.AddComponent<RichMove>();
		richMove.WarnningPosition = warnningPos.transform;
		Rich_energy energy = rich.AddComponent<Rich_energy>();
		// Three energy bars stand 4 units apart from x 20. The tests read the boss's energy as
		// Rank.Rich_Life, which resets to 3.
		energy.RichEnerge = new tk2dUIProgressBar[3];
		for (int i = 0; i < energy.RichEnerge.Length; i++)
			energy.RichEnerge[i] = Make("RichBar" + i, game, 20 + 4 * i, 22, 0).AddComponent<tk2dUIProgressBar>();
		energy.pf_GreenCloud = greenCloud;
		energy.tObjectParent = objects.transform;
		Box(rich, 6, 6, true);
		objectManager.Rich_Object = rich.transform;

		// The clouds.
		CloudPos cloudPos = Make("CloudPos", game, 0, 0, 60).AddComponent<CloudPos>();
		// Four clouds stand 10 units apart from x 40, tagged cloud, with solid boxes. The tests
		// expect a cloud pushed past x -41 to come back at x 40 with a new scale.
		cloudPos.Cloud = new Transform[4];
		for (int i = 0; i < cloudPos.Cloud.Length; i++)
		{
			GameObject cloud = Make("cloud" + i, cloudPos.gameObject, 40 + 10 * i, 0, 0);
			cloud.tag = "cloud";
			cloud.AddComponent<Renderer>();
			cloud.AddComponent<tk2dSpriteAnimator>();
			Box(cloud, 10, 6, false);
			cloud.AddComponent<CloudMove>();
			cloudPos.Cloud[i] = cloud.transform;
		}

		// The game-over screen.
		GameObject over = Make("GameOver", scene, 0, 0, 0);
		over.SetActive(false);
		over.AddComponent<AudioSource>();
		GameOverManager gameOver = over.AddComponent<GameOverManager>();
		gameOver.GameScene = game;
		gameOver.Water = water;
		gameOver.tree = tree;
		gameOver.Title = Make("GameOverTitle", over, 0, 10, 0);
		gameOver.ContinueBtn = Make("ContinueBtn", over, 0, -10, 0);
		Make("RankScore", over, 10, 0, 0).AddComponent<RankScore>().ScoreSprite = Digits(Make("ScoreDigits", over, 10, 0, 0));
		Make("RankDistance", over, 10, -4, 0).AddComponent<RankDistance>().DistanceSprite = Digits(Make("DistanceDigits", over, 10, -4, 0));
		// The map points stand 2 units apart from x -24. The tests expect DuckMarker on MapPoint1
		// when the Tree is at x -100.
		Pos pos = Make("Pos", over, 0, 0, 0).AddComponent<Pos>();
		pos.DuckObject = Make("DuckMarker", over, 0, 0, 0).transform;
		pos.TreePos = tree.transform;
		pos.DuckDistancePos = new Transform[25];
		for (int i = 0; i < pos.DuckDistancePos.Length; i++)
			pos.DuckDistancePos[i] = Make("MapPoint" + i, pos.gameObject, -24 + 2 * i, 5, 0).transform;
		// Bar starts at local x -8. The tests expect it at -8 + 100 / 1650 * 27 when the Tree is
		// at x -100.
		DistanceBar distanceBar = Make("DistanceBar", over, 0, -15, 0).AddComponent<DistanceBar>();
		distanceBar.TreePos = tree.transform;
		distanceBar.Bar = Make("Bar", distanceBar.gameObject, -8, 0, 0).transform;
		distanceBar.Boss = Make("BossMarker", distanceBar.gameObject, 0.6f, 0, -0.1f).transform;

		GameObject ending = Make("Ending", scene, 0, 0, 0);
		ending.SetActive(false);
		GameObject stop = Make("Stop", scene, 0, 0, -5);
		stop.SetActive(false);

		// These fields are set last, so every one points at a finished object.
		mainManager.PrologScene = prolog;
		mainManager.Scene = scene;
		mainManager.TitleScene = title;
		mainManager.GameScene = game;
		mainManager.GameOverScene = over;
		mainManager.TreeObject = tree.transform;
		mainManager.RollingMap = rolling;
		mainManager.Ending = ending;
		mainManager.BG = bg;
		mainManager.Stop = stop;
		character.GameOverScene = over;
	}

	/// <summary>tap, wait S, pause, or NAME METHOD.</summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 1 && words[0] == "tap")
		{
			Engine.Press();
			Engine.Frame();
		}
		else if (words.Length == 1 && words[0] == "pause")
			Engine.Pause();
		else if (words.Length == 2 && words[0] == "wait")
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (words.Length == 2)
			Engine.SendButton(words[0], words[1]);
		else
			throw new ArgumentException("commands: tap, wait S, pause, NAME METHOD");
	}

	/// <summary>Time, the screens shown, state, distance, score, life bar, boss energy, the duck's height.</summary>
	public static string Status()
	{
		string shown = "";
		foreach (string screen in Screens)
		{
			if (Engine.Find(screen).activeInHierarchy)
				shown += (shown.Length > 0 ? "+" : "") + screen;
		}
		GameObject duck = Engine.Find("Duck");
		Rank rank = MonoSingleton<Rank>.inst;
		// The invariant culture keeps every number with a dot decimal point, so the line reads the
		// same on any machine.
		return string.Format(CultureInfo.InvariantCulture, "t={0:F2} scene={1} state={2} distance={3} score={4} life={5:F2} boss={6:F2} duck={7}",
			Time.time, shown, MonoSingleton<GameScene>.inst.State, rank.Distance, rank.Score,
			MonoSingleton<Character>.inst.Life.Value, rank.Rich_Life,
			duck.activeInHierarchy ? duck.transform.position.y.ToString("F2", CultureInfo.InvariantCulture) : "-");
	}
}

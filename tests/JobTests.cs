/*
 * Plays scripted scenes on the world that World.Build makes. Most tests enter the game with
 * EnterGame. They then alternate Do commands that advance time with checks on positions,
 * GameState, Rank values and the log text in Output. Waits often come in pairs that straddle a
 * change, so the pair pins down when it happens. Some tests move or spawn objects directly to
 * force a collision at a known moment.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, played through the scene that the example builds.</summary>
public class JobTests : Play
{
	/// <summary>
	/// After one second, the title items rest at their slid-in spots and AD shows, with no banner.
	/// INSTALLED_APPS is set before World.Build and Engine.Load, so the fresh load sees the app as
	/// installed and expects AD hidden and the banner shown.
	/// </summary>
	[Fact]
	public void StartShowsTheTitleWithItsItemsSlidIn()
	{
		Do("wait 1");
		Assert.Equal(60, Application.targetFrameRate);
		Assert.False(Input.multiTouchEnabled);
		Assert.Contains("[Vungle] init YOUR_VUNGLE_APP_ID", Output.ToString());
		Assert.Contains("[Adbrix] firstTimeExperience TitleScene", Output.ToString());
		Assert.Equal(new Vector3(0, 7.5f, 0), Find("TitleBtn").transform.position);
		Assert.Equal(new Vector3(0, -19, -60), Find("CopyRight").transform.position);
		Assert.Equal(new Vector3(0, -10, -55), Find("AD").transform.position);
		Assert.True(Find("AD").activeSelf);
		Assert.DoesNotContain("banner YOUR_ADMOB_BANNER_ID shown", Output.ToString());

		string app = PromotedApp();
		Engine.End();
		Environment.SetEnvironmentVariable("INSTALLED_APPS", app);
		World.Build();
		Engine.Load();
		Assert.False(Find("AD").activeSelf);
		Assert.Contains("banner YOUR_ADMOB_BANNER_ID shown", Output.ToString());
	}

	/// <summary>
	/// The waits of 0.9 and 1.1 seconds straddle the handover. At 0.9 the items are back at their
	/// built spots but Title still shows. By 1.1, Game has replaced Title and the banner is hidden.
	/// </summary>
	[Fact]
	public void TitlePlaySlidesTheItemsBackThenShowsTheGame()
	{
		Do("wait 1");
		Do("Title Play");
		Do("wait 0.9");
		Assert.Equal(new Vector3(0, 30, 0), Find("TitleBtn").transform.position);
		Assert.Equal(new Vector3(0, -40, -55), Find("AD").transform.position);
		Assert.True(Find("Title").activeSelf);
		Assert.False(Find("Game").activeSelf);
		Do("wait 0.2");
		Assert.True(Find("Game").activeSelf);
		Assert.False(Find("Title").activeSelf);
		Assert.Contains("banner YOUR_ADMOB_BANNER_ID hidden", Output.ToString());
	}

	/// <summary>
	/// Once PromotedApp has run, the log holds a store URL for that app and no AppJump line. With
	/// the app listed among others in INSTALLED_APPS, the AppJump button launches it.
	/// </summary>
	[Fact]
	public void PromotedAppButtonOpensTheStoreOrLaunchesTheApp()
	{
		string app = PromotedApp();
		Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=" + app, Output.ToString());
		Assert.DoesNotContain("[AppJump]", Output.ToString());
		Environment.SetEnvironmentVariable("INSTALLED_APPS", "other.app," + app);
		Do("Title AppJump");
		Assert.Contains("[AppJump] launch " + app, Output.ToString());
	}

	/// <summary>
	/// One tap and eight idle seconds end the run. Rank.Score is set by hand after the tap, so the
	/// second board gets a known 4. The distance is cast to int to match the posted line.
	/// </summary>
	[Fact]
	public void GameOverPostsTheRankAndTheBoardShowsIt()
	{
		EnterGame();
		Do("tap");
		Rank.Score = 4;
		Do("wait 8");
		Assert.True(Find("GameOver").activeSelf);
		int distance = (int)Rank.Distance;
		Assert.Contains("[Social] score " + distance + " posted to YOUR_DISTANCE_BOARD_ID", Output.ToString());
		Assert.Contains("[Social] score 4 posted to YOUR_SCORE_BOARD_ID", Output.ToString());
		Do("GameOver Ranking");
		Assert.Contains("YOUR_DISTANCE_BOARD_ID: " + distance, Output.ToString());
		Assert.Contains("YOUR_SCORE_BOARD_ID: 4", Output.ToString());
	}

	/// <summary>
	/// Gravity is scaled to -9.81 * 15 while Game is active and returns to -9.81 once Game is off.
	/// Ready shows at 1.1 seconds and is replaced by the duck, in state none, by 2.5 seconds.
	/// </summary>
	[Fact]
	public void EnteringTheGameScenePlaysReadyThenShowsTheDuck()
	{
		Do("Title Play");
		Do("wait 1.1");
		AssertNear(-9.81f * 15, Physics.gravity.y);
		Assert.Equal("BG", Find("Game").audio.clip.name);
		Assert.True(Find("Ready").activeSelf);
		Assert.False(Find("Duck").activeSelf);
		Do("wait 1.4");
		Assert.True(Find("Duck").activeSelf);
		Assert.False(Find("Ready").activeSelf);
		Assert.Equal(new Vector3(-15, -0.57f, -0.1f), Find("Duck").transform.localPosition);
		Assert.Equal(GameState.none, Game.State);
		Assert.True(Find("UI_Touch").activeSelf);
		Assert.False(Find("Life0").activeSelf);
		Find("Game").SetActive(false);
		AssertNear(-9.81f, Physics.gravity.y);
	}

	/// <summary>
	/// The first tap starts play with an upward speed of 44 and a 15 degree nose-up tilt. After 0.6
	/// seconds the duck falls and tilts to 340, that is -20 degrees. Placed at y 21, the duck is
	/// held to 20 within a frame. Once the body is kinematic, a tap no longer lifts it.
	/// </summary>
	[Fact]
	public void TapsLiftTheDuckAndTiltItsNose()
	{
		EnterGame();
		Do("tap");
		Assert.Equal(GameState.Play, Game.State);
		Assert.False(Find("UI_Touch").activeSelf);
		AssertNear(44, Duck.rigidbody.velocity.y);
		Assert.True(Duck.rigidbody.useGravity);
		AssertNear(15, Duck.transform.eulerAngles.z);
		Assert.True(Duck.audio.isPlaying);
		Do("wait 0.6");
		Assert.True(Duck.rigidbody.velocity.y < -10);
		AssertNear(340, Duck.transform.eulerAngles.z);
		Duck.transform.position = Duck.transform.position.sY(21);
		Do("wait 0.02");
		Assert.Equal(20, Duck.transform.position.y);
		Duck.rigidbody.isKinematic = true;
		Do("tap");
		Assert.True(Duck.rigidbody.velocity.y < 0);
	}

	/// <summary>
	/// With Objects off nothing spawns, so the gauge alone drains the bar over 30 seconds. After
	/// the one-second wait the bar holds 1 - (61/60)/30, about 0.966, so one frame more than the
	/// wait has drained. The state is still Play at 29.9 seconds more and Die by 30.1, and GameOver
	/// shows within 3 seconds after that.
	/// </summary>
	[Fact]
	public void TheGaugeDrainsTheLifeBarUntilTheDuckDies()
	{
		EnterGame();
		Find("Objects").SetActive(false);
		Hover(5);
		Do("wait 1");
		AssertNear(1 - 61 / 60f / 30, Duck.Life.Value, 0.002f);
		Do("wait 28.9");
		Assert.Equal(GameState.Play, Game.State);
		Do("wait 0.2");
		Assert.Equal(0, Duck.Life.Value);
		Assert.Equal(GameState.Die, Game.State);
		Assert.False(Find("GameOver").activeSelf);
		Do("wait 3");
		Assert.True(Find("GameOver").activeSelf);
	}

	/// <summary>
	/// On the title, Rank.Distance 30 makes BG1 appear and BG0 sit at alpha 0.8 after one second,
	/// and BG0 is gone by 5.2 seconds. In play with Objects off, the distance reaches 5 after the
	/// 4.9 second wait, its ones digit shows number5, and every background mover has shifted left.
	/// </summary>
	[Fact]
	public void DistanceCountsPlaySecondsAndTheBackgroundMoves()
	{
		tk2dSprite[] bg = Find("BG").GetComponent<BGScript>().sprBG;
		Rank.Distance = 30;
		Do("wait 1");
		Assert.True(bg[1].gameObject.activeSelf);
		AssertNear(0.8f, bg[0].color.a);
		Do("wait 4.2");
		Assert.False(bg[0].gameObject.activeSelf);
		Rank.Distance = 0;

		EnterGame();
		Find("Objects").SetActive(false);
		Vector3 cloud = Find("BG_Cloud").transform.position;
		Vector3 piece = Find("BG_Move").transform.position;
		Vector3 tile = Find("WaterTile0").transform.position;
		Hover(5);
		Do("wait 4.9");
		Assert.Equal(5, Rank.Distance);
		Assert.Equal(SpriteId("number5"), Find("Distance").GetComponent<Distance>().Distances[0].spriteId);
		Assert.True(Find("BG_Offset").renderer.material.mainTextureOffset.x > 0);
		Assert.True(Find("BG_Cloud").transform.position.x < cloud.x);
		Assert.True(Find("BG_Move").transform.position.x < piece.x);
		Assert.True(Find("WaterTile0").transform.position.x < tile.x);
	}

	/// <summary>
	/// The first fish appears between 9.9 and 10.1 seconds into the wait, at x 30 to 40. Moving it
	/// onto the duck scores one, hides the fish, refills the gauge above 0.99 and plays fisheat,
	/// then flying2 within 0.35 seconds.
	/// </summary>
	[Fact]
	public void EatingAFishScoresAndEmptiesTheGauge()
	{
		EnterGame();
		Hover(19.5f);
		Do("wait 9.9");
		Assert.Null(Live("fish"));
		Do("wait 0.2");
		GameObject fish = Live("fish");
		Assert.InRange(fish.transform.position.x, 30, 40);
		int score = Rank.Score;
		fish.transform.position = Duck.transform.position;
		Do("wait 0.02");
		Assert.Equal(score + 1, Rank.Score);
		Assert.False(fish.activeSelf);
		Assert.True(Duck.Life.Value > 0.99f);
		Assert.True(Duck.GetComponent<tk2dSpriteAnimator>().IsPlaying("fisheat"));
		Do("wait 0.35");
		Assert.True(Duck.GetComponent<tk2dSpriteAnimator>().IsPlaying("flying2"));
	}

	/// <summary>
	/// A half-size cloud on the duck costs 5 seconds of the 30 second gauge plus one frame: (life -
	/// Life.Value) * 30 is about 5 + 1/60. The duck is held kinematic with the dead animation, then
	/// freed within 0.6 seconds while the cloud's renderer and collider turn off. At x -41 the
	/// cloud wraps to 40 with a scale of 0.3, 0.5, 0.7 or 1 and its collider on again.
	/// </summary>
	[Fact]
	public void ACloudHoldsTheDuckThenLetsItGo()
	{
		EnterGame();
		Do("tap");
		Transform cloud = Find("cloud0").transform;
		cloud.localScale = Vector3.one * 0.5f;
		float life = Duck.Life.Value;
		cloud.position = Duck.transform.position;
		Do("wait 0.02");
		AssertNear(5 + 1 / 60f, (life - Duck.Life.Value) * 30, 0.005f);
		Assert.True(Duck.rigidbody.isKinematic);
		Assert.True(Duck.GetComponent<tk2dSpriteAnimator>().IsPlaying("dead"));
		Do("wait 0.6");
		Assert.False(Duck.rigidbody.isKinematic);
		Assert.False(cloud.renderer.enabled);
		Assert.False(cloud.collider.enabled);
		Assert.Equal(GameState.Play, Game.State);

		cloud.position = new Vector3(-41, 0, 60);
		Do("wait 0.02");
		Assert.Equal(40, cloud.position.x);
		Assert.Contains(cloud.localScale.x, new float[] { 0.3f, 0.5f, 0.7f, 1f });
		Assert.True(cloud.collider.enabled);
	}

	/// <summary>
	/// A Tree at -519.5 calls the boss, which reaches about x 34 within a second. A blinking
	/// warning then appears at (35, the boss's height), and two seconds later the boss is back near
	/// 60 and can2 flies at that height. The can's touch kills the duck, shows CanCrash and makes
	/// the can kinematic; 1.1 seconds later the can rises.
	/// </summary>
	[Fact]
	public void AWarningBringsTheBossAndACanThatKills()
	{
		EnterGame();
		Hover(19.5f);
		Transform rich = Find("Rich").transform;
		Find("Tree").transform.position = new Vector3(-519.5f, 0, 90);
		Do("wait 0.02");
		float height = rich.position.y;
		Do("wait 0.97");
		AssertNear(34, rich.position.x, 0.5f);
		Do("wait 0.05");
		GameObject warning = Live("warning");
		Assert.Equal(new Vector3(35, height, 0), warning.transform.position);
		bool shown = warning.renderer.enabled;
		Do("wait 0.1");
		Assert.NotEqual(shown, warning.renderer.enabled);
		Do("wait 1");
		AssertNear(60, rich.position.x, 0.5f);
		GameObject can = Live("can2");
		Assert.Equal(height, can.transform.position.y);

		can.transform.position = Duck.transform.position;
		Do("wait 0.02");
		Assert.Equal(GameState.Die, Game.State);
		Assert.True(Find("CanCrash").activeSelf);
		Assert.True(can.rigidbody.isKinematic);
		Do("wait 1.1");
		Assert.True(can.rigidbody.velocity.y > 0);
		Do("wait 2");
		Assert.True(Find("GameOver").activeSelf);
	}

	/// <summary>
	/// With the clouds off, a tap and one second of falling land the duck in the water: swim
	/// splash, looping waterin, a warning, and a drain of more than 6/60 of the gauge's 30 seconds
	/// in 0.1 seconds. A shark comes within 0.6 seconds and kills the duck by 2.1, hiding its
	/// renderer. The warning is gone 1.2 seconds later.
	/// </summary>
	[Fact]
	public void OnTheWaterTheDuckSwimsUntilASharkTakesIt()
	{
		EnterGame();
		Do("tap");
		Find("CloudPos").SetActive(false);
		Do("wait 1");
		Assert.True(Find("Swimming0").activeSelf);
		Assert.Equal("waterin", Duck.audio.clip.name);
		Assert.True(Duck.audio.loop);
		Assert.NotNull(Live("warning"));
		float life = Duck.Life.Value;
		Do("wait 0.1");
		Assert.True((life - Duck.Life.Value) * 30 > 6 / 60f);
		Do("wait 0.5");
		Assert.NotNull(Live("shark"));
		Do("wait 1.5");
		Assert.Equal(GameState.Die, Game.State);
		Assert.False(Duck.renderer.enabled);
		Do("wait 1.2");
		Assert.Null(Live("warning"));
		Do("wait 1.8");
		Assert.True(Find("GameOver").activeSelf);
	}

	/// <summary>
	/// A Tree at -89.5 spawns a wave at (50, -18, 80). The wave dips below -20, rises above it, and
	/// is gone within about 4.4 seconds, and a Tree at -149.5 sends another. After a death and
	/// Btn_Back, the same spot spawns a wave again in the new run.
	/// </summary>
	[Fact]
	public void TheForestSendsSeaWavesThatBobAndPass()
	{
		EnterGame();
		Hover(19.5f);
		Find("Tree").transform.position = new Vector3(-89.5f, 0, 90);
		Do("wait 0.02");
		GameObject wave = Live("seaWave");
		Assert.Equal(new Vector3(50, -18, 80), wave.transform.position);
		Do("wait 0.2");
		Assert.True(wave.transform.position.y < -20);
		Do("wait 0.75");
		Assert.True(wave.transform.position.y > -20);
		Do("wait 3.4");
		Assert.False(wave.activeSelf);
		Find("Tree").transform.position = new Vector3(-149.5f, 0, 90);
		Do("wait 0.02");
		Assert.NotNull(Live("seaWave"));
		Do("wait 4");
		Spawn("can0", Duck.transform.position);
		Do("wait 3.1");
		Do("GameOver Btn_Back");
		EnterGame();
		Hover(19.5f);
		Find("Tree").transform.position = new Vector3(-89.5f, 0, 90);
		Do("wait 0.02");
		Assert.NotNull(Live("seaWave"));
	}

	/// <summary>
	/// The super item appears by 8.1 seconds. Taking it turns the duck's collider into a trigger
	/// and shows the aura. A can and a shark met in super mode each score one, lose their colliders
	/// and leave the state at Play. The aura's scale is near 0.5 at about 2.5 seconds, and super
	/// mode ends by about 5.1 seconds.
	/// </summary>
	[Fact]
	public void TheSuperItemMakesTheDuckCrashWhatItMeets()
	{
		EnterGame();
		Hover(19.5f);
		Do("wait 8.1");
		GameObject item = Live("super");
		item.transform.position = Duck.transform.position;
		Do("wait 0.02");
		Assert.True(Duck.SuperMode);
		Assert.True(Duck.collider.isTrigger);
		Transform aura = Find("SuperMode").transform;
		Assert.True(aura.gameObject.activeSelf);
		int score = Rank.Score;
		GameObject can = Spawn("can0", Duck.transform.position);
		GameObject shark = Spawn("shark", Duck.transform.position);
		Do("wait 0.3");
		Assert.Equal(score + 2, Rank.Score);
		Assert.False(can.collider.enabled);
		Assert.False(shark.collider.enabled);
		Assert.Equal(GameState.Play, Game.State);
		Do("wait 2.18");
		AssertNear(0.5f, aura.localScale.x, 0.01f);
		Do("wait 2.6");
		Assert.False(Duck.SuperMode);
		Assert.False(Duck.collider.isTrigger);
		Assert.False(aura.gameObject.activeSelf);
	}

	/// <summary>
	/// The attack item appears by 15.1 seconds and switches the duck to flyingfire. Within a second
	/// its shots hide a can at x 10 for one point and cut the boss, at x 20, to between 2.8 and 3.
	/// flying2 returns within 5.1 seconds.
	/// </summary>
	[Fact]
	public void TheAttackItemFiresShotsThatKnockOutCansAndHitTheBoss()
	{
		EnterGame();
		Hover(19.5f);
		Do("wait 15.1");
		Live("attackItem").transform.position = Duck.transform.position;
		Do("wait 0.02");
		Assert.True(Duck.GetComponent<tk2dSpriteAnimator>().IsPlaying("flyingfire"));
		int score = Rank.Score;
		GameObject can = Spawn("can0", new Vector3(10, 19.5f, 80));
		Find("Rich").transform.position = new Vector3(20, 19.5f, 70);
		Do("wait 1");
		Assert.Equal(score + 1, Rank.Score);
		Assert.False(can.renderer.enabled);
		Assert.True(Rank.Rich_Life < 3);
		Assert.True(Rank.Rich_Life > 2.8f);
		Do("wait 4.1");
		Assert.True(Duck.GetComponent<tk2dSpriteAnimator>().IsPlaying("flying2"));
	}

	/// <summary>
	/// The members slide from local x -45 to about -5.8 in one second, drift past -6, and play
	/// SuperAttack by 1.6 seconds. A can on a member scores one, the boss at the last member loses
	/// energy, and the group is gone within a further 1.1 seconds.
	/// </summary>
	[Fact]
	public void TheSupermanGroupSlidesInAttacksAndFliesOff()
	{
		EnterGame();
		Hover(19.5f);
		Spawn("supermanItem", Duck.transform.position);
		Do("wait 0.02");
		GameObject group = Live("supermanGroup");
		Transform member = group.transform.GetChild(0);
		Do("wait 1");
		AssertNear(-5.8f, member.localPosition.x, 1.3f);
		Do("wait 0.3");
		Assert.True(member.localPosition.x < -6);
		Do("wait 0.3");
		Assert.True(member.GetComponent<tk2dSpriteAnimator>().IsPlaying("SuperAttack"));
		int score = Rank.Score;
		Spawn("can0", member.position);
		Find("Rich").transform.position = group.transform.GetChild(3).position;
		Do("wait 0.1");
		Assert.Equal(score + 1, Rank.Score);
		Assert.True(Rank.Rich_Life < 3);
		Do("wait 1");
		Assert.False(group.activeSelf);
	}

	/// <summary>
	/// With only 0.025 boss energy left, the game starts with BG2, and one shot empties the energy
	/// to 0. That swaps Game for Ending. Btn_Ending then shows GameOver with its title, Ending and
	/// Title all hidden.
	/// </summary>
	[Fact]
	public void EmptyingTheBossEnergyEndsTheGame()
	{
		Rank.Rich_Life = 0.025f;
		EnterGame();
		Assert.Equal("BG2", Find("Game").audio.clip.name);
		Hover(19.5f);
		Do("wait 0.6");
		Spawn("shot", Find("Rich").transform.position);
		Do("wait 0.02");
		Assert.Equal(0, Rank.Rich_Life);
		Assert.False(Find("Game").activeSelf);
		Assert.True(Find("Ending").activeSelf);
		Do("Main Btn_Ending");
		Assert.True(Find("GameOver").activeSelf);
		Assert.False(Find("Ending").activeSelf);
		Assert.False(Find("GameOverTitle").activeSelf);
		Assert.False(Find("Title").activeSelf);
	}

	/// <summary>
	/// With three lives, a can hit at one second ends the run but not the game. Within 3.1 seconds
	/// LifeCount is 2, Life2 hides and Ready replays instead of GameOver. The distance of 1 is kept
	/// and shown, and the duck returns in state none.
	/// </summary>
	[Fact]
	public void ALostLifeRerunsTheGameAndKeepsTheDistance()
	{
		Rank.LifeCount = 3;
		EnterGame();
		Assert.True(Find("Life2").activeSelf);
		Hover(19.5f);
		Do("wait 1");
		Spawn("can0", Duck.transform.position);
		Do("wait 3.1");
		Assert.Equal(2, Rank.LifeCount);
		Assert.False(Find("Life2").activeSelf);
		Assert.True(Find("Life1").activeSelf);
		Assert.False(Find("GameOver").activeSelf);
		Assert.True(Find("Ready").activeSelf);
		Assert.Equal(1, Rank.Distance);
		Assert.Equal(SpriteId("number1"), Find("Distance").GetComponent<Distance>().Distances[0].spriteId);
		Do("wait 1.5");
		Assert.True(Find("Duck").activeSelf);
		Assert.Equal(GameState.none, Game.State);
	}

	/// <summary>
	/// Rank values set after the crash reach the screen: 56 shows as number6, number5, number0,
	/// number0 from the ones digit up, and 1234 as number4 to number1. With the Tree at -100, the
	/// marker and bar positions are as traced in Build. Btn_Back resets Rank to 0, 0, 3 and the
	/// Tree to (0, 0, 90), and shows an interstitial that is loaded again by the next EnterGame.
	/// </summary>
	[Fact]
	public void TheGameOverScreenShowsTheRunAndBackResetsIt()
	{
		EnterGame();
		Hover(19.5f);
		Spawn("can0", Duck.transform.position);
		Do("wait 0.02");
		Rank.Distance = 1234;
		Rank.Score = 56;
		Find("Tree").transform.position = new Vector3(-100, 0, 90);
		Do("wait 3.1");
		Assert.True(Find("GameOver").activeSelf);
		Assert.False(Find("Game").activeSelf);
		Assert.True(Find("GameOverTitle").activeSelf);
		Assert.True(Find("ContinueBtn").activeSelf);
		Assert.Contains("[Social] score 1234 posted to YOUR_DISTANCE_BOARD_ID", Output.ToString());
		tk2dSprite[] score = Find("RankScore").GetComponent<RankScore>().ScoreSprite;
		tk2dSprite[] distance = Find("RankDistance").GetComponent<RankDistance>().DistanceSprite;
		Assert.Equal(new int[] { SpriteId("number6"), SpriteId("number5"), SpriteId("number0"), SpriteId("number0") },
			Array.ConvertAll(score, s => s.spriteId));
		Assert.Equal(new int[] { SpriteId("number4"), SpriteId("number3"), SpriteId("number2"), SpriteId("number1") },
			Array.ConvertAll(distance, s => s.spriteId));
		Assert.Equal(Find("MapPoint1").transform.position, Find("DuckMarker").transform.position);
		AssertNear(-8 + 100 / 1650f * 27, Find("Bar").transform.position.x);

		Do("GameOver Btn_Back");
		Assert.True(Find("Title").activeSelf);
		Assert.False(Find("GameOver").activeSelf);
		Assert.Equal(0, Rank.Distance);
		Assert.Equal(0, Rank.Score);
		Assert.Equal(3, Rank.Rich_Life);
		Assert.Equal(new Vector3(0, 0, 90), Find("Tree").transform.position);
		Assert.Contains("[Ads] interstitial YOUR_ADMOB_INTERSTITIAL_ID shown", Output.ToString());
		Assert.False(MonoSingleton<AdmobManager>.inst.interstitial.IsLoaded());
		EnterGame();
		Assert.True(MonoSingleton<AdmobManager>.inst.interstitial.IsLoaded());
	}

	/// <summary>
	/// On the title, pause shows Stop and zeroes the time scale, and Main Play undoes both. In
	/// play, Btn_Pause freezes the duck's height and the aura's scale for 6 seconds, keeps super
	/// mode and fires no shots. Once playing, the pause command enters the Pause state with PlayBtn
	/// shown, not Stop.
	/// </summary>
	[Fact]
	public void PauseStopsTimeAndPlayResumes()
	{
		Do("pause");
		Assert.True(Find("Stop").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Do("Main Play");
		Assert.False(Find("Stop").activeSelf);
		Assert.Equal(1, Time.timeScale);

		EnterGame();
		Do("tap");
		Spawn("super", Duck.transform.position);
		Spawn("attackItem", Duck.transform.position);
		Do("wait 0.02");
		Do("Duck Btn_Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GameState.Pause, Game.State);
		Assert.True(Find("PlayBtn").activeSelf);
		float height = Duck.transform.position.y;
		float aura = Find("SuperMode").transform.localScale.x;
		Do("wait 6");
		Assert.Equal(height, Duck.transform.position.y);
		Assert.True(Duck.SuperMode);
		Assert.Equal(aura, Find("SuperMode").transform.localScale.x);
		Assert.Null(Live("shot"));
		Do("Duck Btn_Play");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameState.Play, Game.State);
		Assert.False(Find("PlayBtn").activeSelf);
		Do("pause");
		Assert.Equal(GameState.Pause, Game.State);
		Assert.True(Find("PlayBtn").activeSelf);
		Assert.False(Find("Stop").activeSelf);
	}

	/// <summary>
	/// The steps run by Index. First the move reaches x 5 at 0.5 seconds and 10 at 1.02, so its
	/// default length is about one second. Then comes the 0.5 second, 90 degree turn. Then the
	/// scale runs toward 2 and passes 1.5 about halfway. After the last step the object is back at
	/// InitPosition (-3, 0, 0) and inactive. OnAction(0.5f) holds the move for half a second: x
	/// stays near -3, then reaches 3.5, halfway to 10, after another 0.5 seconds.
	/// </summary>
	[Fact]
	public void ActionsRunInIndexOrderUnderTheirController()
	{
		GameObject go = new GameObject("Tween");
		go.SetActive(false);
		InterActionController controller = go.AddComponent<InterActionController>();
		MoveActionScript move = go.AddComponent<MoveActionScript>();
		move.vMoveTargetPosition = new Vector3(10, 0, 0);
		RotateActionScript rotate = go.AddComponent<RotateActionScript>();
		rotate.Index = 1;
		rotate.Amount = 90;
		rotate.fTime = 0.5f;
		ScaleActionScript scale = go.AddComponent<ScaleActionScript>();
		scale.Index = 2;
		scale.vTargetScale = Vector3.one * 2;
		scale.isInit = true;
		scale.isOffActive = true;
		go.SetActive(true);
		go.transform.position = new Vector3(0, 0, 0);
		controller.InitPosition = new Vector3(-3, 0, 0);
		controller.Action();
		Do("wait 0.5");
		AssertNear(5, go.transform.position.x, 0.1f);
		Assert.Equal(0, go.transform.eulerAngles.z);
		Do("wait 0.52");
		AssertNear(10, go.transform.position.x);
		Do("wait 0.25");
		AssertNear(45, go.transform.eulerAngles.z, 5);
		Assert.Equal(Vector3.one, go.transform.localScale);
		Do("wait 0.3");
		AssertNear(90, go.transform.eulerAngles.z);
		Do("wait 0.5");
		AssertNear(1.5f, go.transform.localScale.x, 0.1f);
		Do("wait 0.6");
		Assert.Equal(new Vector3(-3, 0, 0), go.transform.position);
		Assert.False(go.activeSelf);

		go.SetActive(true);
		move.OnAction(0.5f);
		Do("wait 0.5");
		AssertNear(-3, go.transform.position.x, 0.2f);
		Do("wait 0.5");
		AssertNear(3.5f, go.transform.position.x, 0.3f);
	}

	/// <summary>
	/// The Tree moves left 0.125 per frame, 7.5 units in one second. RollingMap turns on past x
	/// -1590.4. At -1700 the Tree moves only 0.625 in 0.5 seconds. RotationCity at 60.3 brings the
	/// boss, a wave and a warning, and at -90.6 it wraps back to about x 90.
	/// </summary>
	[Fact]
	public void TheForestMarchesOnAndTheRollingMapTakesOver()
	{
		EnterGame();
		Hover(19.5f);
		Transform tree = Find("Tree").transform;
		Do("wait 1");
		AssertNear(-0.125f * 60, tree.position.x);
		tree.position = new Vector3(-1590.4f, 0, 90);
		Do("wait 0.1");
		Assert.True(Find("RollingMap").activeSelf);
		tree.position = new Vector3(-1700, 0, 90);
		Do("wait 0.5");
		AssertNear(-1700.625f, tree.position.x);

		Transform city = Find("RotationCity").transform;
		Transform rich = Find("Rich").transform;
		city.position = new Vector3(60.3f, 0, 90);
		Find("RotationTree").transform.position = city.position;
		Do("wait 0.98");
		AssertNear(34, rich.position.x, 0.5f);
		Assert.NotNull(Live("seaWave"));
		Do("wait 0.1");
		Assert.NotNull(Live("warning"));
		city.position = new Vector3(-90.6f, 0, 90);
		Do("wait 0.02");
		AssertNear(90, city.position.x, 0.2f);
	}
}

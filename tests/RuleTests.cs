/*
 * Tests that drive the game scene through the Play helpers (EnterGame, Hover, Spawn, Find, Do) and
 * check the shared state in Rank, Duck and Game.State. Each test sets inputs directly on scene
 * objects or static fields, lets time pass with Do("wait …"), then asserts what the game made of
 * them. Several steps toggle an object off and on so that it runs again with the new values.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, where a fault would hide.</summary>
public class RuleTests : Play
{
	[Fact]
	public void CloudPenaltyGoesByScaleAndAFullGaugeKillsOnlyOnLeaving()
	{
		EnterGame();
		Do("tap");
		Transform cloud = Find("cloud0").transform;
		// Six cloud scales against five penalties: the sixth scale has no penalty entry and takes
		// the full-gauge branch.
		float[] scales = { 0.3f, 0.5f, 0.7f, 1f, 0.4f, 1f };
		float[] penalties = { 3, 5, 8, 12, 0 };
		for (int i = 0; i < scales.Length; i++)
		{
			cloud.localScale = Vector3.one * scales[i];
			cloud.collider.enabled = true;
			float life = Duck.Life.Value;
			cloud.position = Duck.transform.position;
			Do("wait 0.02");
			// Life lost in one 0.02 s step, times 30, must equal the table penalty plus 1/60; for
			// scale 0.5 that is 5 + 0.0167.
			if (i < penalties.Length)
				AssertNear(penalties[i] + 1 / 60f, (life - Duck.Life.Value) * 30, 0.005f);
			else
			{
				// A full gauge empties life to zero but keeps the game in Play while the duck is
				// still inside the cloud.
				Do("wait 0.1");
				Assert.Equal(0, Duck.Life.Value);
				Assert.Equal(GameState.Play, Game.State);
			}
			// Moving the cloud far away makes the duck leave it, so each pass starts clear and the
			// final pass triggers death on leaving.
			cloud.position = new Vector3(-30, 30, 60);
			Do("wait 0.02");
		}
		// Death comes only after the last exit, which shows that leaving a full gauge is what
		// kills.
		Assert.Equal(GameState.Die, Game.State);
		Assert.True(Duck.GetComponent<tk2dSpriteAnimator>().IsPlaying("dead"));
	}

	[Fact]
	public void BossHitsDrainTheHighestTierAndTheMusicFollows()
	{
		Rank.Rich_Life = 2.4f;
		EnterGame();
		Hover(19.5f);
		GameObject rich = Find("Rich");
		tk2dUIProgressBar[] bars = rich.GetComponent<Rich_energy>().RichEnerge;
		float[] lives = { 2.4f, 1.5f, 0.5f };
		string[] music = { "BG", "BG1", "BG2" };
		for (int tier = 2; tier >= 0; tier--)
		{
			// Deactivating around the Rich_Life write means the bars checked below must show the
			// new life after reactivation.
			rich.SetActive(false);
			Rank.Rich_Life = lives[2 - tier];
			rich.SetActive(true);
			for (int i = 0; i < 3; i++)
				AssertNear(i < tier ? 1 : i > tier ? 0 : lives[2 - tier] - tier, bars[i].Value);
			Spawn("shot", rich.transform.position);
			Do("wait 0.02");
			// One shot takes 0.025 from the current tier's bar and from Rich_Life alike.
			AssertNear(lives[2 - tier] - tier - 0.025f, bars[tier].Value);
			AssertNear(lives[2 - tier] - 0.025f, Rank.Rich_Life);
			// The clip follows the tier: BG at tier 2, BG1 at tier 1, BG2 at tier 0.
			Assert.Equal(music[2 - tier], Find("Game").audio.clip.name);
		}
	}

	[Fact]
	public void GameOverDigitsFillOneToFourPlacesAndContinueShowsOnce()
	{
		GameObject over = Find("GameOver");
		tk2dSprite[] score = Find("RankScore").GetComponent<RankScore>().ScoreSprite;
		tk2dSprite[] distance = Find("RankDistance").GetComponent<RankDistance>().DistanceSprite;
		int[] values = { 7, 47, 347, 2051 };
		// Digits run least significant first and pad with zeros, so 47 becomes 7,4,0,0 and 2051
		// becomes 1,5,0,2; distance adds 0.7, which must not change the digits.
		string[] digits = { "7000", "7400", "7430", "1502" };
		for (int i = 0; i < values.Length; i++)
		{
			Rank.Score = values[i];
			Rank.Distance = values[i] + 0.7f;
			MonoSingleton<MainManager>.inst.ContinueCount = i;
			over.SetActive(true);
			for (int d = 0; d < 4; d++)
			{
				Assert.Equal(SpriteId("number" + digits[i][d]), score[d].spriteId);
				Assert.Equal(SpriteId("number" + digits[i][d]), distance[d].spriteId);
			}
			// The continue button shows only while ContinueCount is 0 or 1.
			Assert.Equal(i <= 1, Find("ContinueBtn").activeSelf);
			over.SetActive(false);
		}
	}

	[Fact]
	public void TheMapMarkerTakesTheForestsBucketAndFacesBackOnTheReturnStretch()
	{
		GameObject over = Find("GameOver");
		Transform marker = Find("DuckMarker").transform;
		float[] xs = { 0, -100, -215, -660, -1110, -1200, -1600 };
		int[] points = { 0, 1, 3, 8, 16, 17, 24 };
		float[] facing = { 1, 1, 1, -1, 1, 1, 1 };
		for (int i = 0; i < xs.Length; i++)
		{
			// Each tree x maps to a MapPoint index, and only the -660 stretch flips the marker to
			// face back.
			Find("Tree").transform.position = new Vector3(xs[i], 0, 90);
			over.SetActive(true);
			Assert.Equal(Find("MapPoint" + points[i]).transform.position, marker.position);
			Assert.Equal(facing[i], marker.localScale.x);
			over.SetActive(false);
		}
	}

	[Fact]
	public void ACansChildPartKillsLikeTheCanUnlessInSuperMode()
	{
		EnterGame();
		Hover(19.5f);
		Spawn("super", Duck.transform.position);
		Do("wait 0.02");
		int score = Rank.Score;
		// The can is placed 3.8 below the duck, where only its child part can touch.
		GameObject can = Spawn("can0", Duck.transform.position.pY(-3.8f));
		Do("wait 0.02");
		// In super mode the touch scores one, disables the can's collider and leaves the game
		// running.
		Assert.Equal(score + 1, Rank.Score);
		Assert.False(can.collider.enabled);
		Assert.Equal(GameState.Play, Game.State);
		// After 5.1 s super mode has ended, so the same touch now kills and makes the can
		// kinematic.
		Do("wait 5.1");
		Assert.False(Duck.SuperMode);
		can = Spawn("can1", Duck.transform.position.pY(-3.8f));
		Do("wait 0.02");
		Assert.Equal(GameState.Die, Game.State);
		Assert.True(can.rigidbody.isKinematic);
	}

	[Fact]
	public void TweensLoopPingPongAndRunInUnscaledTime()
	{
		GameObject go = new GameObject("Tween");
		go.SetActive(false);
		InterActionController controller = go.AddComponent<InterActionController>();
		MoveActionScript move = go.AddComponent<MoveActionScript>();
		move.vMoveTargetPosition = new Vector3(10, 0, 0);
		move.looptype = LOOPTYPE.loop;
		move.fEndTime = 2;
		RotateActionScript rotate = go.AddComponent<RotateActionScript>();
		ScaleActionScript scale = go.AddComponent<ScaleActionScript>();
		scale.vTargetScale = Vector3.one * 2;
		rotate.looptype = scale.looptype = LOOPTYPE.loop;
		rotate.fEndTime = scale.fEndTime = 1.5f;
		rotate.isAffectTimeScale = scale.isAffectTimeScale = true;
		go.SetActive(true);
		controller.Action();
		Do("wait 1.25");
		AssertNear(2.5f, go.transform.position.x, 0.2f);
		Do("wait 1.25");
		Assert.False(move.isPlay);
		AssertNear(10, go.transform.position.x);
		Assert.Equal(0, go.transform.eulerAngles.z);
		Assert.Equal(Vector3.one * 2, go.transform.localScale);

		move.looptype = LOOPTYPE.pingpong;
		// An fEndTime of -1 keeps the ping-pong running until a real end time is set at 164.
		move.fEndTime = -1;
		move.isAffectTimeScale = true;
		go.transform.position = Vector3.zero;
		controller.Action();
		// With timeScale at zero, x must hold near 5 over the next second and the move must still
		// be playing.
		Time.timeScale = 0;
		Do("wait 1.5");
		AssertNear(5, go.transform.position.x, 0.5f);
		Do("wait 1");
		AssertNear(5, go.transform.position.x, 0.5f);
		Assert.True(move.isPlay);
		move.fEndTime = 2.5f;
		Do("wait 1");
		Assert.False(move.isPlay);
	}

	[Fact]
	public void ThePoolReusesAFreedCopyAndGrowsWhenAllAreOut()
	{
		Transform parent = Find("Objects").transform;
		int before = parent.childCount;
		ObjectRecycler pool = new ObjectRecycler(Find("fish"), 2, parent);
		Assert.Equal(before + 2, parent.childCount);
		// The constructor adds its two copies inactive.
		Assert.False(parent.GetChild(before).gameObject.activeSelf);
		GameObject a = pool.nextFree;
		GameObject b = pool.nextFree;
		// A third request with both copies out grows the pool by one child.
		GameObject c = pool.nextFree;
		Assert.Equal(before + 3, parent.childCount);
		Assert.True(a.activeSelf && b.activeSelf && c.activeSelf);
		Assert.NotSame(a, c);
		b.SetActive(false);
		// A copy deactivated by its user is handed out again.
		Assert.Same(b, pool.nextFree);

		ObjectRecycler slow = new ObjectRecycler();
		MonoSingleton<MainManager>.inst.StartCoroutine(slow.ObjectRecyclerThreading(Find("fish"), 3, parent));
		// The coroutine adds one copy before its first yield and another after one short wait.
		Assert.Equal(before + 4, parent.childCount);
		Do("wait 0.02");
		Assert.Equal(before + 5, parent.childCount);
	}
}

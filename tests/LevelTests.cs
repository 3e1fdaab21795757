/*
 * Checks the spawn timers of Level1 in a match whose players are put aside, so spawns can be
 * counted without the match ending. Food comes every 300 frames inside the arena, a rush makes it
 * faster, a bonus comes at frame 600, and the sound manager plays clips by name.
 */
using UnityEngine;
using Xunit;

public class LevelTests {
	/// <summary>
	/// Level1 sits on the Main Camera, which is where the tests reach its timers.
	/// </summary>
	static Level1 Arena () {
		Play.Load ("IphoneBlackGame");
		Play.Aside ();
		return Play.Get<Level1> ("Main Camera");
	}

	[Fact]
	public void FoodAppearsBetweenTheOuterWallsEveryTimer () {
		Arena ();
		Play.Frames (299);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Food"));
		Play.Frames (1);
		Vector3 food = Assert.Single (GameObject.FindGameObjectsWithTag ("Food")).transform.position;
		Assert.InRange (food.x, 0, 30);
		Assert.InRange (food.y, 0, 30);
		Play.Frames (300);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Food").Length);
	}

	[Fact]
	public void FoodRushEndsAfter500Frames () {
		Level1 level = Arena ();
		Play.Frames (1);
		// With TimeBeforeFood at 1 and the timer at 50, a food comes every 50 frames, 10 in 500
		// frames; after that the rush ends and the timer goes back to 300.
		level.TimeBeforeFood = 1;
		level.TimeBeforeFoodtimer = 50;
		level.TimebeforeDustend = 0;
		Play.Frames (500);
		Assert.Equal (50, level.TimeBeforeFoodtimer);
		Assert.Equal (10, GameObject.FindGameObjectsWithTag ("Food").Length);
		Play.Frames (1);
		Assert.Equal (300, level.TimeBeforeFoodtimer);
	}

	[Fact]
	public void BonusAppearsEvery600Frames () {
		Arena ();
		Play.Frames (599);
		Assert.Null (GameObject.Find ("Bonus(Clone)"));
		Play.Frames (1);
		Assert.Equal ("Bonus", GameObject.Find ("Bonus(Clone)").tag);
	}

	[Fact]
	public void SoundManagerPlaysTheClipOfThatName () {
		Arena ();
		Play.Get<SoundManager> ("AudioSource").playSfx ("snes-startup");
		Assert.Same (Resources.Load ("snes-startup"), Play.Get<AudioSource> ("AudioSource").clip);
	}
}

/*
 * Checks one rule at a time, mostly in a match whose players are put aside so that no death or end
 * reloads the scene. Bonus effects are forced: Pickup places a bonus far from the players and runs
 * one frame. It then seeds Random with Play.Roll so that the bonus's roll gives the wanted effect,
 * and calls the bonus's OnTriggerEnter with the player's collider directly. Other tests set fields
 * on players, walls, the pool or the central text by hand, then step frames to see the rule act.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the game rests on.
/// </summary>
public class RuleTests {
	/// <summary>A match with its players put aside, so that no end reloads it.</summary>
	static (Player, Player) Quiet (string scene = "IphoneBlackGame") {
		Play.Load (scene);
		(Player, Player) joueurs = Play.Aside ();
		Play.Frames (1);
		return joueurs;
	}

	/// <summary>The player picks up a bonus that rolls that effect.</summary>
	static void Pickup (Player joueur, int effect) {
		GameObject bonus = Play.Put ("Bonus", new Vector3 (25, 5, 0));
		// Play.Roll must come after this frame and just before the trigger call, so that no other
		// random draw uses the seeded value.
		Play.Frames (1);
		Play.Roll (effect);
		// The message stands for a collision, so the player never has to reach the bonus sitting
		// at (25, 5).
		bonus.SendMessage ("OnTriggerEnter", joueur.GetComponent<Collider> ());
	}

	[Fact]
	public void AnEndTextHoldsInTheColourOfItsWinner () {
		// Ends and Textcolor share indexes: Green, Red, Yellow, Blue and Draw take colours 0 to 4.
		string[] ends = { "Green Wins", "Red Wins", "Yellow Wins", "Blue Wins", "Draw" };
		for (int i = 0; i < ends.Length; i++) {
			Quiet ();
			CentralText central = Play.Get<CentralText> ("Central3DText");
			// Once an end text is shown, both the later "Play" and the next end are ignored; for i
			// = 4 the next end wraps round to "Green Wins".
			central.changetext (ends[i]);
			central.changetext ("Play");
			central.changetext (ends[(i + 1) % ends.Length]);
			Assert.Equal (ends[i], Play.Text);
			Assert.Equal (central.Textcolor[i], Play.Get<TextMesh> ("Central3DText").color);
		}
	}

	[Fact]
	public void AScoreEndsTheMatchAndTheMenuFollows () {
		Quiet ("IphoneBlackSingle");
		// A score text also ends the match, setting thisistheend.
		Play.Get<CentralText> ("Central3DText").changetext ("Score : 4");
		Assert.True (Play.Get<CentralText> ("Central3DText").thisistheend);
		// The menu loads between 179 and 182 frames after the score.
		Play.Frames (178);
		Assert.Equal ("IphoneBlackSingle", Application.loadedLevelName);
		Play.Frames (4);
		Assert.Equal ("IphoneBlack", Application.loadedLevelName);
	}

	[Fact]
	public void ReturnRestartsTheMatchForTheNumberOfPlayersAndEscapeGoesToTheMenu () {
		Quiet ("IphoneBlackSingle");
		GameObject camera = GameObject.Find ("Main Camera");
		// Return reloads the single-player scene; the new Main Camera shows the reload, since the
		// level name alone does not change.
		Play.Frames (1, KeyCode.Return);
		Assert.Equal ("IphoneBlackSingle", Application.loadedLevelName);
		Assert.NotSame (camera, GameObject.Find ("Main Camera"));
		// In the two-player scene Return reloads that scene, and Escape goes to the menu.
		Quiet ();
		Play.Frames (1, KeyCode.Return);
		Assert.Equal ("IphoneBlackGame", Application.loadedLevelName);
		Quiet ();
		Play.Frames (1, KeyCode.Escape);
		Assert.Equal ("IphoneBlack", Application.loadedLevelName);
	}

	[Fact]
	public void LogoLeavesAfter9SecondsOrOnEscapeOrReturn () {
		foreach (KeyCode key in new[] { KeyCode.Escape, KeyCode.Return }) {
			Play.Load ("Logo");
			// Either key leaves the logo within its first frame.
			Play.Frames (1, key);
			Assert.Equal ("IphoneBlack", Application.loadedLevelName);
		}
		Play.Load ("Logo");
		// With no key pressed, the logo stays for 539 frames and the menu loads within 2 more.
		Play.Frames (539);
		Assert.Equal ("Logo", Application.loadedLevelName);
		Play.Frames (2);
		Assert.Equal ("IphoneBlack", Application.loadedLevelName);
	}

	[Fact]
	public void FreezeHoldsThePlayerUntilItsTimerReachesZero () {
		Play.Match ();
		Player joueur = Play.Joueur ("Joueur1");
		// Effect 10 is Freeze!.
		Pickup (joueur, 10);
		Assert.Equal ("Freeze!", Play.Text);
		Play.Frames (2);
		// Read after 2 frames, once the frozen player has stopped.
		Vector3 held = joueur.transform.position;
		int trail = GameObject.FindGameObjectsWithTag ("Wall1").Length;
		Play.Frames (140);
		Assert.Equal (held, joueur.transform.position);
		// For 140 frames the player holds its place while its trail gets shorter, because old
		// segments go and no new ones are laid.
		Assert.True (GameObject.FindGameObjectsWithTag ("Wall1").Length < trail);
		Play.Frames (20);
		// 20 frames later the freeze is over and the player has moved up by more than half a unit.
		Assert.True (joueur.transform.position.y > held.y + 0.5f);
	}

	[Fact]
	public void AnInvinciblePlayerPassesTrailsButDiesAtAnOuterWall () {
		Play.Match ();
		Player joueur = Play.Joueur ("Joueur1");
		// Set by hand in place of the Invincible effect, with a timer far beyond the frames this
		// test runs.
		joueur.invinsible = true;
		joueur.invinsibletimer = 500;
		// Seven Wall2 segments, 0.1 apart, lie across the player's path half a unit ahead, so it
		// cannot slip between them.
		for (int i = -3; i <= 3; i++)
			Play.Put ("Wall2", joueur.transform.position + new Vector3 (i * 0.1f, 0.5f, 0));
		Play.Frames (10);
		Assert.True (joueur.alive);
		// The player survives, and an explosion shows that the trail it crossed was hit.
		Assert.True (GameObject.Find ("Explosion(Clone)"));
		// Moved next to the top outer wall, which kills even an invincible player within 3 frames
		// and leaves one player alive.
		joueur.transform.position = new Vector3 (10, 29.4f, 0);
		Play.Frames (3);
		Assert.False (joueur.alive);
		Assert.Equal (1, Play.Get<Level1> ("Main Camera").numberofplayeralive);
	}

	[Fact]
	public void ADeathIsCountedOnce () {
		Play.Match ();
		Play.Frames (10);
		Play.Joueur ("Joueur2").transform.position = Play.Joueur ("Joueur1").transform.position - new Vector3 (0, 0.35f, 0);	//on two segments at once
		Play.Frames (1);
		// Touching two segments in one frame lowers the alive count only once, from 2 to 1.
		Assert.Equal (1, Play.Get<Level1> ("Main Camera").numberofplayeralive);
		Assert.Equal ("Green Wins", Play.Text);
	}

	[Fact]
	public void AnOuterWallPutsASegmentBackToThePoolReset () {
		Play.Match ();
		Play.Joueur ("Joueur1").freeze = true;	//so that it takes no segment from the pool
		Play.Joueur ("Joueur1").freezetimer = 100;
		Wall wall = GameObject.FindGameObjectsWithTag ("Wall1")[0].GetComponent<Wall> ();
		// The flags and the timer are set so the test can see the reset clear them.
		wall.fakedeath = wall.loosetail = true;
		wall.loosetailtimer = 1000;
		// (0, 15) is on the left outer wall.
		wall.transform.position = new Vector3 (0, 15, 0);
		Play.Frames (1);
		// The hit deactivates the segment and clears it for reuse: both flags false, timer 0 and
		// life back to 50.
		Assert.False (wall.gameObject.activeSelf);
		Assert.False (wall.fakedeath || wall.loosetail);
		Assert.Equal (0, wall.loosetailtimer);
		Assert.Equal (50, wall.life);
	}

	[Fact]
	public void AReusedSegmentLivesTenStepsLongerForEachFoodEaten () {
		Play.Match ();
		Play.Frames (60);	//the first segments are back in the pool
		Player joueur = Play.Joueur ("Joueur1");
		joueur.foodeaten = 2;
		Play.Frames (1);
		// A reused segment's life is 50 plus 10 for each food: 50 + 10 × 2 = 70.
		Assert.Equal (70, joueur.Wallscript.life);
	}

	[Fact]
	public void IndianaWallsCloseTheOuterWallsBy500Steps () {
		(Player joueur, Player _) = Quiet ();
		// Two more bonuses in the scene, to show the walls still close by one step a frame with
		// several bonuses about.
		Play.Put ("Bonus", new Vector3 (5, 25, 0));
		Play.Put ("Bonus", new Vector3 (5, 20, 0));
		Pickup (joueur, 7);
		Assert.Equal ("Indiana Walls", Play.Text);
		// wallNbTime is static, so Play.Load sets it back to 0 for each test; the effect sets it
		// to 500 and each frame takes one off.
		Assert.Equal (500, Bonus.wallNbTime);
		Play.Frames (300);	//one step a frame, however many bonuses are about
		Assert.Equal (200, Bonus.wallNbTime);
		Play.Frames (200);	//and on once the bonuses are gone
		Assert.Equal (0, Bonus.wallNbTime);
		// At 0 the outer walls stand at 0.5 and 29.5 on each axis.
		Assert.Equal (29.5f, GameObject.Find ("OutWallUp").transform.position.y, 2);
		Assert.Equal (0.5f, GameObject.Find ("OutWallDown").transform.position.y, 2);
		Assert.Equal (0.5f, GameObject.Find ("OutWallLeft").transform.position.x, 2);
		Assert.Equal (29.5f, GameObject.Find ("OutWallRight").transform.position.x, 2);
	}

	[Fact]
	public void FreedomAndSlipperyActOnTheTouchersOwnTrail () {
		Play.Match ();
		Player joueur1 = Play.Joueur ("Joueur1"), joueur2 = Play.Joueur ("Joueur2");
		// Joueur2 has eaten 3 foods, so the reset of that count by effect 13 can be seen.
		joueur2.foodeaten = 3;
		// Effect 13 sets the toucher's food count to 0 and marks only its own Wall2 trail with
		// fakedeath.
		Pickup (joueur2, 13);
		Assert.Equal (0, joueur2.foodeaten);
		Assert.All (GameObject.FindGameObjectsWithTag ("Wall2"), wall => Assert.True (wall.GetComponent<Wall> ().fakedeath));
		Assert.All (GameObject.FindGameObjectsWithTag ("Wall1"), wall => Assert.False (wall.GetComponent<Wall> ().fakedeath));
		// Effect 14 sets loosetail on Joueur1 and gives each Wall1 segment a loosetail timer of
		// 1000, leaving Joueur2 and its trail alone.
		Pickup (joueur1, 14);
		Assert.Equal ("Slippery SLope", Play.Text);
		Assert.True (joueur1.loosetail && !joueur2.loosetail);
		Assert.All (GameObject.FindGameObjectsWithTag ("Wall1"), wall => Assert.Equal (1000, wall.GetComponent<Wall> ().loosetailtimer));
		Assert.All (GameObject.FindGameObjectsWithTag ("Wall2"), wall => Assert.False (wall.GetComponent<Wall> ().loosetail));
	}

	[Fact]
	public void AnUntouchedBonusGoesAfter400Steps () {
		Quiet ();
		GameObject bonus = Play.Put ("Bonus", new Vector3 (25, 5, 0));
		// An untouched bonus is still active after 399 frames and is deactivated on the 400th.
		Play.Frames (399);
		Assert.True (bonus.activeSelf);
		Play.Frames (1);
		Assert.False (bonus.activeSelf);
	}

	[Fact]
	public void PoolReusesAnInactiveCloneOfTheSamePrefabAndGrows () {
		Quiet ();
		Alnevan.ObjectPooler pool = new GameObject ("pool").AddComponent<Alnevan.ObjectPooler> ();
		GameObject wall1 = Resources.Load ("Wall1") as GameObject;
		// The pool starts with one inactive Wall1 clone.
		pool.InstantiatePool (wall1, 1);
		GameObject first = pool.GetObjFromPool (wall1);
		// As long as that clone stays inactive, each request returns it again.
		Assert.Same (first, pool.GetObjFromPool (wall1));
		first.SetActive (true);
		// Once the first clone is active, the next request makes a new Wall1 clone.
		GameObject second = pool.GetObjFromPool (wall1);
		Assert.NotSame (first, second);
		// A prefab the pool has not seen before gets its own clone, named after that prefab.
		Assert.Equal ("Wall2(Clone)", pool.GetObjFromPool (Resources.Load ("Wall2") as GameObject).name);
		// LoadedObject now holds three clones: two of Wall1 and one of Wall2.
		Assert.Equal (3, pool.LoadedObject.Count);
	}

	/// <summary>
	/// Sets a single touch and runs one frame so that the players react to it.
	/// </summary>
	static void Touch (float x, float y, TouchPhase phase = TouchPhase.Began) {
		Input.touches = new[] { new Touch { position = new Vector2 (x, y), phase = phase } };
		Play.Frames (1);
	}

	[Fact]
	public void EachHalfOfTheScreenTurnsItsPlayerItsWay () {
		(Player joueur1, Player joueur2) = Quiet ();
		// A moved touch does not turn anyone, so Joueur2 keeps heading 2.
		Touch (100, 100, TouchPhase.Moved);
		Assert.Equal (2, joueur2.dir);
		// On the left half, a high touch turns Joueur2 to 6; on the right half, a low touch turns
		// Joueur1 to 4 and a high one to 8.
		Touch (100, 600);
		Assert.Equal (6, joueur2.dir);
		Touch (900, 100);
		Assert.Equal (4, joueur1.dir);
		Touch (900, 600);
		Assert.Equal (8, joueur1.dir);
		(joueur1, _) = Quiet ("IphoneBlackSingle");
		Touch (100, 100);
		Assert.Equal (4, joueur1.dir);
		Touch (900, 100);
		Assert.Equal (8, joueur1.dir);
	}

	/// <summary>
	/// Records each TouchLogicV3 callback it receives, in the order they come.
	/// </summary>
	class Button : TouchLogicV3 {
		public string calls = "";
		public override void OnTouchBegan () => calls += "began ";
		public override void OnTouchEnded () => calls += "ended ";
		public override void OnTouchBeganAnywhere () => calls += "began-anywhere ";
		public override void OnTouchEndedAnywhere () => calls += "ended-anywhere ";
	}

	[Fact]
	public void TouchCallbacksInsideOnlyOnAHitAnywhereAlways () {
		Quiet ();
		GameObject go = new GameObject ("button");
		go.AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 100, 100);
		Button button = go.AddComponent<Button> ();
		// A touch that begins inside the 100 × 100 inset calls both began callbacks; one that ends
		// at (500, 500), outside it, calls only the anywhere one.
		Touch (50, 50);
		Touch (500, 500, TouchPhase.Ended);
		Assert.Equal ("began began-anywhere ended-anywhere ", button.calls);
	}
}

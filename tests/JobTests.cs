/*
 * Drives each part of the game through Play, which seeds Random the same way on every load and
 * then runs whole frames, so every frame count below is a fixed point in the game's timeline. Each
 * test loads a scene or builds objects, moves players or places prefabs by hand, and steps a
 * number of frames. It then reads the result back from scene objects such as the text of
 * Central3DText, a player's dir or the objects carrying a tag. Two helpers cover what no prefab
 * gives: an angle check on a transform and a pickup made from bare components.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each thing the game does (the two-player match is in MatchTests).
/// </summary>
public class JobTests {
	[Fact]
	public void SplashLoadsTheLogoAfter3Seconds () {
		// After 178 frames the splash is still shown, and 4 frames later the logo is loaded, so
		// the switch falls somewhere in frames 179 to 182.
		Play.Load ("Splash");
		Play.Frames (178);
		Assert.Equal ("Splash", Application.loadedLevelName);
		Play.Frames (4);
		Assert.Equal ("Logo", Application.loadedLevelName);
	}

	[Fact]
	public void LogoTurnsToAStopAndAClickOpensTheMenu () {
		Play.Load ("Logo");
		// Found before any frame runs, so its rotation can be read after each step.
		Transform logo = GameObject.Find ("Logo").transform;
		Play.Frames (2);
		AssertTurned (logo, 69 + 68);
		Play.Frames (80);
		// The angle is checked through cos and sin, so only its value modulo 360 counts: 2415 is 6
		// × 360 + 255, and a transform turned 255 degrees passes.
		AssertTurned (logo, 2415);
		// SendMessage calls the logo's OnMouseDown directly, in place of a real click.
		logo.gameObject.SendMessage ("OnMouseDown");
		Play.Frames (1);
		Assert.Equal ("IphoneBlack", Application.loadedLevelName);
	}

	/// <summary>
	/// Compares the transform's right axis with the unit vector at that angle to 3 decimal places,
	/// so angles that differ by whole turns give the same result.
	/// </summary>
	static void AssertTurned (Transform t, double degrees) {
		Assert.Equal (Math.Cos (degrees * Math.PI / 180), t.right.x, 3);
		Assert.Equal (Math.Sin (degrees * Math.PI / 180), t.right.y, 3);
	}

	[Fact]
	public void MenuRunsTheAiShowsTheDemoWinnerAndReturnStartsTheMatch () {
		Play.Load ("IphoneBlack");
		Play.Frames (400);	//going straight, Joueur1 would have hit the top wall after 195
		Assert.True (Play.Joueur ("Joueur1").alive && Play.Joueur ("Joueur2").alive);
		Assert.Equal ("Play", Play.Text);
		GameObject text = GameObject.Find ("Central3DText");
		// Hovering over the play text sets its character size to 0.53.
		text.SendMessage ("OnMouseEnter");
		Assert.Equal (0.53f, text.GetComponent<TextMesh> ().characterSize);
		// (30, 15) puts Joueur2 on the right-hand outer wall, so it dies in the next frame and
		// Joueur1's colour, green, wins.
		Play.Joueur ("Joueur2").transform.position = new Vector3 (30, 15, 0);
		Play.Frames (1);
		Assert.Equal ("Green Wins", Play.Text);
		Play.Frames (181);
		// 181 frames later the scene has been loaded again, which the new Central3DText object
		// shows, while the level name stays the menu's.
		Assert.NotSame (text, GameObject.Find ("Central3DText"));
		Assert.Equal ("IphoneBlack", Application.loadedLevelName);
		// Return, pressed in this frame, starts the two-player match from the menu.
		Play.Frames (1, KeyCode.Return);
		Assert.Equal ("IphoneBlackGame", Application.loadedLevelName);
	}

	[Fact]
	public void SinglePlayerEatsFoodAndEndsWithItsScore () {
		// Play.Match runs the 146 countdown frames, so Joueur1 is already moving up when the food
		// is put one unit above it.
		Play.Match ("IphoneBlackSingle");
		Assert.Null (GameObject.Find ("Joueur2"));
		Player joueur = Play.Joueur ("Joueur1");
		Play.Put ("Food", joueur.transform.position + new Vector3 (0, 1, 0));
		Play.Frames (10);
		Assert.Equal (1, joueur.foodeaten);
		// Eating plays the snes-startup clip on the shared AudioSource and sets the player's spot
		// light range to 10.1.
		Assert.Equal ("snes-startup", Play.Get<AudioSource> ("AudioSource").clip.name);
		Assert.Equal (10.1f, Play.Get<Light> ("Joueur1Spot").range, 3);
		Play.Frames (80);
		Assert.Equal (60, GameObject.FindGameObjectsWithTag ("Wall1").Length);	//50 + 10 x food
		// (10, 30) is on the top outer wall, and the single-player match ends with the food count
		// as its score instead of naming a winner.
		joueur.transform.position = new Vector3 (10, 30, 0);
		Play.Frames (1);
		Assert.Equal ("Score : 1", Play.Text);
	}

	[Fact]
	public void BonusGivesItsToucherAnEffectInItsColour () {
		Play.Match ();
		// One unit below Joueur2, which runs into it within the 15 frames.
		GameObject bonus = Play.Put ("Bonus", Play.Joueur ("Joueur2").transform.position - new Vector3 (0, 1, 0));
		Play.Frames (15);
		Assert.False (bonus.activeSelf);
		// The roll is not chosen with Play.Roll here, so any of the eleven effect names is
		// accepted.
		Assert.Contains (Play.Text, new[] { "Meteor Shower", "Tornado", "Stinky Feet", "Jungle Frenzy", "Laws of Attraction", "Speedmo",
			"Invincible", "Indiana Walls", "Freeze!", "Freedom to the wall", "Slippery SLope" });
		// Textcolor index 1 is the colour of "Red Wins", Joueur2's, as RuleTests pairs the end
		// texts and colours by index.
		Assert.Equal (Play.Get<CentralText> ("Central3DText").Textcolor[1], Play.Get<TextMesh> ("Central3DText").color);
	}

	[Fact]
	public void TouchDevicePickupBringsArmagedonOnceAndGoesAfter400Frames () {
		Play.Match ();
		// 0.35 above Joueur1, so the player touches the pickup at once.
		GameObject touched = Pickup (Play.Joueur ("Joueur1").transform.position + new Vector3 (0, 0.35f, 0));
		Play.Frames (2);
		Assert.Equal ("Armagedon", Play.Text);
		// Armagedon drops 30 meteors in one go.
		Assert.Equal (30, GameObject.FindGameObjectsWithTag ("Meteor").Length);
		// Unity's bool conversion is false for a destroyed object, so this checks that the touched
		// pickup was removed.
		Assert.False (touched);
		// With the players put aside, nothing touches the next pickup and no death reloads the
		// scene during its 400 frames.
		Play.Aside ();
		GameObject pickup = Pickup (new Vector3 (25, 5, 0));
		Play.Frames (399);
		// An untouched pickup is still there after 399 frames and is gone on the 400th.
		Assert.True (pickup);
		Play.Frames (1);
		Assert.False (pickup);
	}

	/// <summary>
	/// Built from bare components rather than a prefab: a Rigidbody, a half-unit box collider and
	/// BonusIphone, named like a Bonus clone.
	/// </summary>
	static GameObject Pickup (Vector3 position) {	//the touch device's bonus
		GameObject pickup = new GameObject ("Bonus(Clone)");
		pickup.AddComponent<Rigidbody> ();
		pickup.AddComponent<BoxCollider> ().size = new Vector3 (0.5f, 0.5f, 1);
		pickup.AddComponent<BonusIphone> ();
		pickup.transform.position = position;
		return pickup;
	}

	[Fact]
	public void MeteorFallsExplodesOnATrailAndGoesAfter20Seconds () {
		Play.Load ("IphoneBlackGame");
		Play.Aside ();
		Vector3 ahead = new Vector3 (15, 15, 0);
		// A Wall1 segment one unit beside the meteor, so the blast's push on it can be seen.
		Rigidbody near = Play.Put ("Wall1", ahead + new Vector3 (1, 0, 0)).GetComponent<Rigidbody> ();
		GameObject meteor = Play.Put ("Meteor", ahead);
		Play.Put ("Food", ahead);
		Play.Frames (2);
		Assert.True (meteor);	//food does not stop it
		Assert.True (meteor.GetComponent<Rigidbody> ().velocity.x < 0 && meteor.GetComponent<Rigidbody> ().velocity.y < 0);
		// A Wall2 segment right where the meteor is, which makes it explode in the next frame.
		Play.Put ("Wall2", meteor.transform.position);
		Play.Frames (1);
		Assert.False (meteor);
		GameObject blast = GameObject.Find ("Small explosion(Clone)");
		// The blast has given the nearby segment a velocity.
		Assert.NotEqual (0, near.velocity.magnitude);
		// The small explosion is still active 148 frames after the hit and is gone 3 frames later.
		Play.Frames (148);
		Assert.True (blast.activeSelf);
		Play.Frames (3);
		Assert.False (blast.activeSelf);
		// Far from every wall, this meteor ends only by its timer: it is still there after 1199
		// frames and is gone within 2 more.
		GameObject lone = Play.Put ("Meteor", new Vector3 (100, 100, 0));
		Play.Frames (1199);
		Assert.True (lone);
		Play.Frames (2);
		Assert.False (lone);
	}

	[Fact]
	public void StarIsDrawnToThePlayersExplodesAndGoesAfter10Seconds () {
		Play.Load ("IphoneBlackGame");
		// Built from components at the origin, down and to the left of both players.
		GameObject star = new GameObject ("star");
		star.AddComponent<Rigidbody> ();
		star.AddComponent<star> ();
		Play.Frames (1);
		// Subtracting the first frame's velocity leaves only what the second frame added, the pull
		// towards the players.
		Vector3 pushed = star.GetComponent<Rigidbody> ().velocity;
		Play.Frames (1);
		Vector3 drawn = star.GetComponent<Rigidbody> ().velocity - pushed;
		Assert.True (drawn.x > 0 && drawn.y > 0);	//towards both players, up and right of it
		Play.Aside ();
		// A bare box collider at the spot where the second star is placed, so the star collides in
		// its first frame.
		new GameObject ("rock").AddComponent<BoxCollider> ().transform.position = new Vector3 (15, 15, 0);
		GameObject other = new GameObject ("star");
		other.AddComponent<Rigidbody> ();
		other.AddComponent<BoxCollider> ();
		other.AddComponent<star> ();
		other.transform.position = new Vector3 (15, 15, 0);
		// The collision prints "allo", destroys the star and leaves a small explosion.
		Assert.Contains ("allo", Play.Printed (() => Play.Frames (1)));
		Assert.False (other);
		Assert.True (GameObject.Find ("Small explosion(Clone)"));
		// Counting every frame since it was made, the first star still exists after 599 frames and
		// is gone at the 600th.
		Play.Frames (596);
		Assert.True (star);
		Play.Frames (1);
		Assert.False (star);
	}

	[Fact]
	public void AiTurnsAwayFromAnObstacleAndTowardsABonus () {
		Play.Load ("IphoneBlack");
		// 20 frames in, the AI is steering Joueur1 upward.
		Play.Frames (20);
		Player joueur = Play.Joueur ("Joueur1");
		Vector3 at = joueur.transform.position;
		// With one food straight ahead and another off to the side, the AI picks dir 6, the value
		// the D key gives Joueur1 in MatchTests.
		Play.Put ("Food", at + new Vector3 (0, 0.8f, 0));
		Play.Put ("Food", at + new Vector3 (-1.2f, 0.1f, 0));	//on the moustache's right, going up
		Play.Frames (1);
		Assert.Equal (6, joueur.dir);
		// Play.Load seeds Random again, so the second case starts from the same state as the
		// first.
		Play.Load ("IphoneBlack");
		Play.Frames (20);
		joueur = Play.Joueur ("Joueur1");
		// A bonus just off to the side of Joueur1 draws it to dir 6 as well.
		Play.Put ("Bonus", joueur.transform.position + new Vector3 (0.8f, 0.1f, 0));
		Play.Frames (1);
		Assert.Equal (6, joueur.dir);
	}

	[Fact]
	public void TouchesOnTheHalvesOfTheScreenTurnThePlayers () {
		Play.Match ();
		// A single touch, low on the left half of the screen.
		Input.touches = new[] { new Touch { position = new Vector2 (100, 100), phase = TouchPhase.Began } };
		Play.Frames (1);
		// It turns Joueur2 to 4, while Joueur1 keeps heading 8.
		Assert.Equal (4, Play.Joueur ("Joueur2").dir);
		Assert.Equal (8, Play.Joueur ("Joueur1").dir);
	}

	[Fact]
	public void ArrowPrintsOnATouchThatBeginsOnItUnlessDisabled () {
		Play.Load ("Logo");
		GameObject button = new GameObject ("Arrow");
		// The GUITexture covers screen pixels 0 to 100 on both axes, so a touch at (50, 50) begins
		// on the button.
		button.AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 100, 100);
		Arrow arrow = button.AddComponent<Arrow> ();
		Input.touches = new[] { new Touch { position = new Vector2 (50, 50), phase = TouchPhase.Began } };
		Assert.Contains ("HELLO FROM TEST BUTTON!", Play.Printed (() => Play.Frames (1)));
		// With disableTouches set, the same touch prints nothing.
		arrow.disableTouches = true;
		Input.touches = new[] { new Touch { position = new Vector2 (50, 50), phase = TouchPhase.Began } };
		Assert.DoesNotContain ("HELLO", Play.Printed (() => Play.Frames (1)));
	}

	[Fact]
	public void TextureHelperFillsTexturesWithOneColour () {
		Texture2D texture = TextureHelper.CreateTexture (2, 3);
		// (1, 2) is the last pixel of a 2 × 3 texture, which CreateTexture fills with black like
		// every other pixel.
		Assert.Equal (Color.black, texture.GetPixel (1, 2));
		Assert.Equal (Color.green, TextureHelper.Create1x1Texture (Color.green).GetPixel (0, 0));
	}

	[Fact]
	public void TriggerHelperPassesOnlyTriggersToItsController () {
		Play.Load ("Logo");
		CharacterController2D controller = new GameObject ("character").AddComponent<CharacterController2D> ();
		GameObject go = new GameObject ("trigger helper");
		// The helper forwards triggers to this controller's onTriggerEnterEvent.
		go.AddComponent<CC2DTriggerHelper> ().setParentCharacterController (controller);
		int passed = 0;
		controller.onTriggerEnterEvent += col => passed++;
		// Of the two colliders on one object, only the one marked as a trigger reaches the
		// controller's event, so passed ends at 1.
		Collider2D trigger = go.AddComponent<Collider2D> (), solid = go.AddComponent<Collider2D> ();
		trigger.isTrigger = true;
		go.SendMessage ("OnTriggerEnter2D", trigger);
		go.SendMessage ("OnTriggerEnter2D", solid);
		Assert.Equal (1, passed);
	}
}

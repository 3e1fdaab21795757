/*
 * Plays the two-player and four-player matches from the countdown to the end text. It covers who
 * wins when a player hits a trail or an outer wall, a draw when both die, and each player's own
 * keys and trail tag.
 */
using UnityEngine;
using Xunit;

public class MatchTests {
	[Fact]
	public void TwoPlayerMatchCountsDownSteersAndNamesTheSurvivor () {
		Play.Load ("IphoneBlackGame");
		Play.Frames (2);
		// The countdown shows 3 at frame 2, 2 at 62 and 1 at 122, one step each 60 frames; the
		// begin clip plays at frame 146, the count Play.Match waits.
		Assert.Equal ("3", Play.Text);
		Play.Frames (60);
		Assert.Equal ("2", Play.Text);
		Play.Frames (60);
		Assert.Equal ("1", Play.Text);
		Play.Frames (24);
		Assert.Equal ("begin", Play.Get<AudioSource> ("AudioSource").clip.name);
		Player joueur1 = Play.Joueur ("Joueur1"), joueur2 = Play.Joueur ("Joueur2");
		// D and UpArrow are pressed in the same frame, so each player has to read only its own
		// key.
		Play.Frames (1, KeyCode.D, KeyCode.UpArrow);
		Assert.Equal (6, joueur1.dir);
		Assert.Equal (2, joueur2.dir);	//never straight back
		Play.Frames (30);
		GameObject[] trail = GameObject.FindGameObjectsWithTag ("Wall1");
		// About one segment a frame: 30 frames lay 30 to 33 Wall1 clones.
		Assert.InRange (trail.Length, 30, 33);
		Assert.All (trail, wall => Assert.Equal ("Wall1(Clone)", wall.name));
		// Joueur2 runs into Joueur1's trail, just behind it.
		joueur2.transform.position = joueur1.transform.position + new Vector3 (-1, 0.5f, 0);
		Play.Frames (10);
		Assert.False (joueur2.alive);
		Assert.Null (GameObject.Find ("Joueur2"));
		Assert.True (GameObject.Find ("Explosion(Clone)"));
		// The death explosion pushes the loser's Wall2 segments but leaves the winner's Wall1
		// trail still.
		Assert.Contains (GameObject.FindGameObjectsWithTag ("Wall2"), wall => wall.GetComponent<Rigidbody> ().velocity.magnitude > 1);	//blown away
		Assert.All (GameObject.FindGameObjectsWithTag ("Wall1"), wall => Assert.Equal (0, wall.GetComponent<Rigidbody> ().velocity.magnitude));
		Assert.Equal ("Green Wins", Play.Text);
		Assert.Equal (Play.Get<CentralText> ("Central3DText").Textcolor[0], Play.Get<TextMesh> ("Central3DText").color);
		// The menu is loaded 180 frames after the end text.
		Play.Frames (180);
		Assert.Equal ("IphoneBlack", Application.loadedLevelName);
	}

	[Fact]
	public void TheOtherPlayerWinsWhenJoueur1HitsAnOuterWall () {
		Play.Match ();
		// (10, 29) is next to the top outer wall, so Joueur1 dies within 10 frames and Red,
		// Joueur2's colour, wins.
		Play.Joueur ("Joueur1").transform.position = new Vector3 (10, 29, 0);
		Play.Frames (10);
		Assert.Equal ("Red Wins", Play.Text);
	}

	[Fact]
	public void BothDeadIsADraw () {
		Play.Match ();
		// Left to go straight, both players hit walls within 200 frames, and the match ends as a
		// draw.
		Play.Frames (200);
		Assert.Equal ("Draw", Play.Text);
	}

	[Fact]
	public void FourPlayersSteerWithTheirOwnKeysAndLeaveTheirOwnTrails () {
		Play.Load ("IphoneBlackGame");
		// Set before the two extra players are built, so that Level1 counts four.
		Play.Get<Level1> ("Main Camera").numberofplayer = 4;
		Player joueur2 = Play.Joueur ("Joueur2");
		Player joueur3 = Scenes.Joueur ("Joueur3", 3, 5, 20, 2, false), joueur4 = Scenes.Joueur ("Joueur4", 4, 25, 10, 8, false);
		// 150 frames with four players must print no exception and must lay Wall3 and Wall4
		// trails.
		Assert.DoesNotContain ("Exception", Play.Printed (() => Play.Frames (150)));
		Assert.NotEmpty (GameObject.FindGameObjectsWithTag ("Wall3"));
		Assert.NotEmpty (GameObject.FindGameObjectsWithTag ("Wall4"));
		// LeftArrow turns Joueur2 to 4 but leaves Joueur4 at 8; L is Joueur4's key and turns it to
		// 6.
		Play.Frames (1, KeyCode.LeftArrow);
		Assert.Equal (4, joueur2.dir);
		Assert.Equal (8, joueur4.dir);
		Play.Frames (1, KeyCode.L);
		Assert.Equal (6, joueur4.dir);
		Assert.True (joueur3.alive && joueur4.alive);
	}
}

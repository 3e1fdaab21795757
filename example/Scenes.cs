using UnityEngine;

/// <summary>
/// The engine's part: builds each scene of the game in code, with what the scripts look up, and
/// puts the prefabs and the blank sounds into Resources.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Each entry builds a scene from nothing when the engine loads that name. Joueur loads Wall1
	/// and Explosion by name, so the prefabs below must exist before an arena scene is built.
	/// </summary>
	public static void Register () {
		Engine.scenes["Splash"] = () => new GameObject ("Main Camera").AddComponent<SplashHandle> ();
		Engine.scenes["Logo"] = () => {
			new GameObject ("Main Camera");
			GameObject logo = new GameObject ("Logo");
			logo.AddComponent<BoxCollider> ();
			logo.AddComponent<Rotate_logo> ();
			logo.AddComponent<Timer_logo> ();
		};
		// IphoneBlack is the menu, where both players are AI; numberofplayer 1 still builds both
		// Player objects here.
		Engine.scenes["IphoneBlack"] = () => Arena (2, true);
		Engine.scenes["IphoneBlackGame"] = () => Arena (2, false);
		Engine.scenes["IphoneBlackSingle"] = () => Arena (1, false);

		foreach (string name in new[] { "Wall1", "Wall2", "Wall3", "Wall4" }) {
			GameObject wall = Prefab (name, name, 0.1f);
			wall.AddComponent<Animation> ().length = 0.5f;
			wall.AddComponent<Wall> ()._rigidbody = wall.AddComponent<Rigidbody> ();
		}
		// Size 0 leaves the explosions without a collider, so nothing ever overlaps them.
		Prefab ("Explosion", "Untagged", 0).AddComponent<timer_Destroy> ();
		Prefab ("Small explosion", "Untagged", 0).AddComponent<timer_Destroy> ();
		Prefab ("Food", "Food", 0.3f);
		GameObject bonus = Prefab ("Bonus", "Bonus", 0.5f);
		bonus.AddComponent<Rigidbody> ();
		bonus.AddComponent<Bonus> ();
		GameObject meteor = Prefab ("Meteor", "Meteor", 0.3f);
		meteor.AddComponent<Rigidbody> ();
		meteor.AddComponent<Meteor> ();
		foreach (string sound in new[] { "begin", "snes-startup" })
			Engine.resources[sound] = new AudioClip { name = sound };
	}

	static GameObject Prefab (string name, string tag, float size) {
		GameObject prefab = Engine.Prefab (name);
		prefab.tag = tag;
		if (size > 0)
			Box (prefab, size, size);
		return prefab;
	}

	static void Box (GameObject go, float width, float height) {
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = new Vector3 (width, height, 1);
		box.isTrigger = true;
	}

	/// <summary>
	/// The menu (AI players) or a match: an arena from 0 to 30 on both axes.
	/// </summary>
	static void Arena (int players, bool menu) {
		GameObject camera = new GameObject ("Main Camera");
		camera.AddComponent<Level1> ().numberofplayer = players;
		camera.AddComponent<Alnevan.ObjectPooler> ();
		GameObject text = new GameObject ("Central3DText");
		text.AddComponent<TextMesh> ();
		CentralText central = text.AddComponent<CentralText> ();
		central.is_in_menu = menu;
		central.Textcolor = new[] { new Color32 (0, 255, 0, 255), new Color32 (255, 0, 0, 255), new Color32 (255, 255, 0, 255),
			new Color32 (0, 0, 255, 255), new Color32 (255, 255, 255, 255) };
		GameObject audio = new GameObject ("AudioSource");
		audio.AddComponent<AudioSource> ();
		audio.AddComponent<SoundManager> ();
		// Each wall is 1 thick, 31 long and centred on an edge. OutWallUp spans x from -0.5 to
		// 30.5 and y from 29.5 to 30.5, so the corners are covered and the free inside runs from
		// 0.5 to 29.5.
		OutWall ("OutWallUp", 15, 30, 31, 1);
		OutWall ("OutWallDown", 15, 0, 31, 1);
		OutWall ("OutWallLeft", 0, 15, 1, 31);
		OutWall ("OutWallRight", 30, 15, 1, 31);
		Player joueur1 = Joueur ("Joueur1", 1, 10, 10, 8, menu);
		Player joueur2 = Joueur ("Joueur2", 2, 20, 20, 2, menu);
		// Only a match reads touches; in the menu both players are AI.
		if (!menu) {
			MultiTouch touch = new GameObject ("MultiTouch").AddComponent<MultiTouch> ();
			touch.PlayerScript = joueur1;
			touch.PlayerScript2 = joueur2;
		}
	}

	static void OutWall (string name, float x, float y, float width, float height) {
		GameObject wall = new GameObject (name);
		wall.tag = "OutWall";
		wall.transform.position = new Vector3 (x, y, 0);
		Box (wall, width, height);
	}

	public static Player Joueur (string name, int number, float x, float y, int dir, bool ai) {
		GameObject go = new GameObject (name);
		go.tag = "Player";
		foreach (string part in new[] { "Moustach", "Water", "Spot" })
			new GameObject (name + part).transform.parent = go.transform;
		go.transform.position = new Vector3 (x, y, 0);
		go.transform.rotation = Quaternion.Euler (-90, 0, 0);	//so that the moustache's forward points where the player goes
		Box (go, 0.08f, 0.08f);
		// Find returns the first active object of that name, so each Spot child is named after its
		// own player.
		GameObject.Find (name + "Spot").AddComponent<Light> ();
		Player player = go.AddComponent<Player> ();
		player.playernumber = number;
		player.dir = dir;
		player.is_AI = ai;
		// The AI plays only in the menu, so one flag sets both.
		player.is_in_menu = ai;
		player.Wall1 = Resources.Load ("Wall1") as GameObject;
		player.Wall2 = Resources.Load ("Wall2") as GameObject;
		player.Explosionprefab = Resources.Load ("Explosion") as GameObject;
		return player;
	}
}

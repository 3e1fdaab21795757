using System;
using System.IO;
using UnityEngine;
using Random = UnityEngine.Random;
using Xunit;

// The engine stand-in is one for the whole process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene as example/ builds it, and runs frames through the engine stand-in.
/// </summary>
static class Play {
	static Play () => Scenes.Register ();

	public static void Load (string scene) {
		Random.InitState (1);
		Time.timeScale = 1;
		Bonus.wallNbTime = 0;
		Engine.Load (scene);
	}

	/// <summary>Runs frames, the keys pressed in the first.</summary>
	public static void Frames (int count, params KeyCode[] keys) {
		Input.keys.UnionWith (keys);
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	/// <summary>A match after its countdown.</summary>
	public static void Match (string scene = "IphoneBlackGame") {
		Load (scene);
		Frames (146);
	}

	/// <summary>Puts the players aside, so that no end of the match reloads the scene.</summary>
	public static (Player, Player) Aside () {
		Player joueur1 = Joueur ("Joueur1"), joueur2 = Joueur ("Joueur2");
		joueur1.gameObject.SetActive (false);
		joueur2.gameObject.SetActive (false);
		return (joueur1, joueur2);
	}

	public static T Get<T> (string name) where T : class => GameObject.Find (name).GetComponent<T> ();
	public static Player Joueur (string name) => Get<Player> (name);
	public static string Text => Get<TextMesh> ("Central3DText").text;

	public static GameObject Put (string prefab, Vector3 position) {
		GameObject go = UnityEngine.Object.Instantiate (Resources.Load (prefab)) as GameObject;
		go.transform.position = position;
		return go;
	}

	/// <summary>Seeds Random so that the next Random.Range (0, 15), a bonus's roll, gives effect.</summary>
	public static void Roll (int effect) {
		int seed = 0;
		do
			Random.InitState (++seed);
		while (Random.Range (0, 15) != effect);
		Random.InitState (seed);
	}

	/// <summary>What the scripts print while it runs.</summary>
	public static string Printed (Action run) {
		TextWriter console = Console.Out;
		var printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			run ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}

using System;
using UnityEngine;

/// <summary>
/// Runs the game from the scene that the argument names, else "Splash". Each line of standard
/// input is a frame: a number N runs N frames with nothing pressed; otherwise its words are what
/// happens in that frame: KeyCode names (Return, UpArrow, w...), touch:X,Y, click:NAME, enter:NAME,
/// exit:NAME.
/// </summary>
public static class Program {
	static string shown;
	static GameObject camera;
	static GameObject[] players;

	public static void Main (string[] args) {
		Scenes.Register ();
		Engine.Load (args.Length > 0 ? args[0] : "Splash");
		Report ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (!int.TryParse (line.Trim (), out int frames)) {
				frames = 1;
				Press (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			}
			for (int i = 0; i < frames; i++) {
				Engine.Frame ();
				Report ();
			}
		}
		foreach (GameObject go in players) {
			Player player = go.GetComponent<Player> ();
			Console.WriteLine (go.name + " at " + go.transform.position + ", dir " + player.dir + ", food " + player.foodeaten + (player.alive && go ? ", alive" : ", dead"));
		}
	}

	static void Press (string[] words) {
		var touches = new System.Collections.Generic.List<Touch> ();
		foreach (string word in words) {
			string[] part = word.Split (':', 2);
			if (part.Length == 1 && Enum.TryParse (word, true, out KeyCode key))
				Input.keys.Add (key);
			else if (part[0] == "touch") {
				string[] xy = part[1].Split (',');
				touches.Add (new Touch { position = new Vector2 (float.Parse (xy[0]), float.Parse (xy[1])), phase = TouchPhase.Began });
			}
			else if (part.Length == 2 && GameObject.Find (part[1]) is GameObject target)
				target.SendMessage (part[0] == "click" ? "OnMouseDown" : part[0] == "enter" ? "OnMouseEnter" : "OnMouseExit");
			else
				Console.WriteLine ("unknown input: " + word);
		}
		Input.touches = touches.ToArray ();
	}

	/// <summary>
	/// Prints the scene that loaded and each new text of the central text.
	/// </summary>
	static void Report () {
		GameObject loaded = GameObject.Find ("Main Camera");
		if (camera != loaded) {	//a scene loaded
			camera = loaded;
			shown = null;
			players = GameObject.FindGameObjectsWithTag ("Player");
			Console.WriteLine (Time.frameCount + ": scene " + Application.loadedLevelName);
		}
		GameObject text = GameObject.Find ("Central3DText");
		string now = text ? text.GetComponent<TextMesh> ().text : null;
		if (now != shown && !string.IsNullOrEmpty (now))
			Console.WriteLine (Time.frameCount + ": text \"" + now + "\"");
		shown = now;
	}
}

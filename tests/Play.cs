using UnityEngine;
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

	public static T Get<T> (string name) where T : class => GameObject.Find (name).GetComponent<T> ();
	public static string Text => Get<TextMesh> ("Central3DText").text;
}

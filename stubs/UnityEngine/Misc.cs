// Stand-in for the Unity engine: time, input, screen, scenes, resources, and the components and
// assets that the game calls. Nothing is drawn and nothing is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// This is fixed at timeScale/60 here, unlike Unity, where deltaTime is the measured length
		/// of the last frame.
		/// </summary>
		public static float deltaTime => timeScale / 60;
		public static float time;
		public static int frameCount;
	}

	public enum KeyCode { A, D, Q, S, W, Z, I, J, K, L, UpArrow, DownArrow, LeftArrow, RightArrow, Return, Escape, Keypad4, Keypad5, Keypad6, Keypad8 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host for one frame.</summary>
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode key) && keys.Contains(key);
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 960 by 640 here; Unity gives the real screen size.
		/// </summary>
		public static int width = 960, height = 640;
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.toLoad = name;
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.resources.TryGetValue(path, out var o) ? o : null;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(Time.frameCount + ": " + message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }
	public class Renderer : Component { }
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		/// <summary>The clip last played.</summary>
		public AudioClip clip;
		public void PlayOneShot(AudioClip clip) => this.clip = clip;
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color;
		public float characterSize = 1;
	}

	public class Light : Component
	{
		public float range = 10;
	}

	/// <summary>Plays a blank clip for the length that the host gives it.</summary>
	public class Animation : Component
	{
		public float length;
		string playing;
		float end;

		public void PlayQueued(string animation)
		{
			end = Math.Max(end, Time.time) + length;
			playing = animation;
		}

		public bool IsPlaying(string name) => name == playing && Time.time < end;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class Texture2D : Object
	{
		readonly int width;
		readonly Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
		public Color GetPixel(int x, int y) => pixels[y * width + x];
		public void Apply() { }
	}
}

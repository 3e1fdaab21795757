using UnityEngine;

/// <summary>
/// Plays the game's sounds on the AudioSource of its own object.
/// </summary>
public class SoundManager : MonoBehaviour {
	public void playSfx (string name) {
		GetComponent<AudioSource> ().PlayOneShot (Resources.Load (name) as AudioClip);
	}
}

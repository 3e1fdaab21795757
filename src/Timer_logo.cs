using UnityEngine;

public class Timer_logo : MonoBehaviour {
	/// <summary>
	/// Leaves the logo after 9 s, or sooner on Escape, Return or a click.
	/// </summary>
	private float timer_tmp = 9.0f;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		timer_tmp -= Time.deltaTime;
		if (timer_tmp <= 0.0f) {
			Application.LoadLevel("IphoneBlack");
		}
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return)) {
			Application.LoadLevel("IphoneBlack");
		}
	}

	/// <summary>
	/// OnMouseDown fires only for a collider on this object.
	/// </summary>
	void OnMouseDown() {	//press screen go to main menu
		Application.LoadLevel("IphoneBlack");
	}
}

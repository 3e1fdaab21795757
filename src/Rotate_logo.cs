using UnityEngine;

public class Rotate_logo : MonoBehaviour {
	private int rotation = 70;
	// Use this for initialization
	void Start () {	
	}
	// Update is called once per frame
	void Update () {	
		// The step shrinks 69, 68, … 0, so the logo eases to a stop after 70 frames, 2415° in all.
		rotation--;
		if (rotation >= 0)
			transform.Rotate (0, 0, rotation);		
	}
}

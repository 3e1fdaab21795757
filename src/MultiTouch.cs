/*
 * Turns each new touch into a quarter turn of a player's direction. In the "IphoneBlackGame"
 * scene, the left half of the screen steers PlayerScript2 and the right half steers PlayerScript,
 * with the lower or upper half of that side choosing the turn. In other scenes, the left half
 * turns PlayerScript right and the right half turns it left.
 */
using UnityEngine;

public class MultiTouch : MonoBehaviour {
	string SceneName;	//store actual scene name
	public Player PlayerScript;	//player to check script
	public Player PlayerScript2;	//player to check script
	// Use this for initialization
	void Start () {
		// Read once, so the scene branch in Update stays fixed for this object's lifetime.
		SceneName = Application.loadedLevelName;
	}
	
	/// <summary>
	/// Cycles dir 2→4→8→6→2; any other value is left unchanged.
	/// </summary>
	void MoveLeft(Player PlayerScript) {
		if (PlayerScript.dir == 2)
			PlayerScript.dir = 4;
		else if (PlayerScript.dir == 4)
			PlayerScript.dir = 8;
		else if (PlayerScript.dir == 8)
			PlayerScript.dir = 6;
		else if (PlayerScript.dir == 6)
			PlayerScript.dir = 2;
		return;
	}
	/// <summary>
	/// Runs the MoveLeft cycle backwards, e.g. 8 becomes 4.
	/// </summary>
	void MoveRight(Player PlayerScript) {
		if (PlayerScript.dir == 2)
			PlayerScript.dir = 6;
		else if (PlayerScript.dir == 4)
			PlayerScript.dir = 2;
		else if (PlayerScript.dir == 8)
			PlayerScript.dir = 4;
		else if (PlayerScript.dir == 6)
			PlayerScript.dir = 8;
		return;
	}
	void Update () {
		Touch[] touch = Input.touches;
		for(int i = 0 ; i < Input.touchCount ; i++){
			Vector2 screenPos =  touch[i].position;
			Debug.Log(screenPos.x.ToString());
			if (SceneName == "IphoneBlackGame") {
				// Only the Began phase counts, so a held finger turns once, not every frame.
				if(touch[i].phase == TouchPhase.Began)
				{
					if (touch[i].position.x < Screen.width / 2)
					{
						if (touch[i].position.y < Screen.height / 2)
							MoveLeft(PlayerScript2);
						else
							MoveRight(PlayerScript2);
					}
					else
					{
						if (touch[i].position.y < Screen.height / 2)
							MoveRight(PlayerScript);
						else
							MoveLeft(PlayerScript);
					}
				}
			}
			else
			{
				if(touch[i].phase == TouchPhase.Began)
				{
					if (touch[i].position.x < Screen.width / 2)
						MoveRight(PlayerScript);
					else
						MoveLeft(PlayerScript);
				}
			}
		}		
	}
}

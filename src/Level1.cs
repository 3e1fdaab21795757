using UnityEngine;

/// <summary>
/// Level script on "Main Camera": counts the players, and sets food and bonuses down between the
/// outer walls.
/// </summary>
public class Level1 : MonoBehaviour {
	public int numberofplayer = 2;	//players in this scene
	public int numberofplayeralive;
	public int TimeBeforeFood = 300;	//frames before the next food
	public int TimeBeforeFoodtimer = 300;	//frames from one food to the next
	public int TimebeforeDustend;	//frames of the food rush so far
	const int Dustduration = 500;	//frames a food rush lasts
	const int Bonustimer = 600;	//frames from one bonus to the next
	int Foodtimer;	//TimeBeforeFoodtimer as the scene gave it
	int TimeBeforeBonus = Bonustimer;

	// Use this for initialization
	void Start () {
		numberofplayeralive = numberofplayer;
		Foodtimer = TimeBeforeFoodtimer;
	}

	// Update is called once per frame
	void Update () {
		TimeBeforeFood--;
		if (TimeBeforeFood <= 0) {
			Spawn ("Food");
			TimeBeforeFood = TimeBeforeFoodtimer;
		}
		TimeBeforeBonus--;
		if (TimeBeforeBonus <= 0) {
			Spawn ("Bonus");
			TimeBeforeBonus = Bonustimer;
		}
		// A food rush changes TimeBeforeFoodtimer; it goes back after Dustduration frames.
		if (TimeBeforeFoodtimer != Foodtimer) {
			TimebeforeDustend++;
			if (TimebeforeDustend > Dustduration)
				TimeBeforeFoodtimer = Foodtimer;
		}
	}

	void FixedUpdate () {
		if (Bonus.wallNbTime > 0)	//Indiana Walls close the arena one step at a time
			Bonus.moveWall ();
	}

	void Spawn (string prefab) {	//put a prefab at a random point between the outer walls
		GameObject n = Instantiate (Resources.Load (prefab)) as GameObject;
		n.transform.position = new Vector3 (Random.Range (GameObject.Find ("OutWallLeft").transform.position.x, GameObject.Find ("OutWallRight").transform.position.x),
			Random.Range (GameObject.Find ("OutWallDown").transform.position.y, GameObject.Find ("OutWallUp").transform.position.y), 0);
	}
}

/*
 * A pickup that drifts after one random push, disables itself after 400 fixed steps, and on
 * contact with a Player-tagged collider applies one of 15 randomly chosen effects before disabling
 * itself. Most effects set a flag and a countdown on the touching Player, the Level1 on the main
 * camera, or that player's Wall objects, and show the effect's name through the shared
 * CentralText. Meteor Shower spawns 30 meteors. Indiana Walls adds to the static wallNbTime
 * counter, which moveWall spends by stepping the four outer walls toward each other 0.001 units
 * per call.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {
	/// <summary>
	/// Static and shared by every Bonus, and stepped once per fixed step by the level's Level1, so
	/// the arena keeps shrinking after the pickup that started it is gone.
	/// </summary>
	public static int wallNbTime = 0;
	Level1 LevelScript;
	Player PlayerScript;
	
	CentralText CentralScript;
	GameObject level;
	GameObject text;
	public GameObject n;
	int life = 400;
	public GameObject[] list;
	public Wall Wallscript;
	
	static GameObject OutWallUp;
	static GameObject OutWallDown;
	static GameObject OutWallLeft;
	static GameObject OutWallRight;
	
	static Vector3 VOutWallUp;
	static Vector3 VOutWallDown;
	static Vector3 VOutWallLeft;
	static Vector3 VOutWallRight;
	
	
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes its upper bound, so each axis gets a whole number from -10
		// to 8, applied once as a relative force.
		Vector3 rot = new Vector3(Random.Range(-10,9),Random.Range(-10,9),0);
		GetComponent<Rigidbody>().AddRelativeForce(rot);
		// Looked up by name once per pickup. Every effect's message and the player colour go
		// through this reference.
		text = GameObject.Find("Central3DText");
		CentralScript = text.GetComponent<CentralText>();
	}
	
	void FixedUpdate () {
		
		// Counts down from 400. At exactly zero the pickup is deactivated rather than destroyed,
		// which also stops further FixedUpdate calls on it.
		life--;
		if (life == 0)
			gameObject.SetActive (false);
	}
	
	void OnTriggerEnter(Collider other){
		
		// Rolled on every trigger contact, including non-player ones, and gives 0 to 14 with equal
		// odds. Cases 7, 8, 9, 11 and 12 all run Indiana Walls, so that effect comes up 5 times in
		// 15.
		int bonus = Random.Range(0,15);
		
		if (other.tag == "Player") {
			
			// The colour is only set while the round has not ended. A name other than the four
			// players leaves the current colour unchanged.
			if(CentralScript.thisistheend == false)
			{
				if (other.name == "Joueur1") {
					CentralScript.changecolor("Green");		
				}
				if (other.name == "Joueur2") {
					CentralScript.changecolor("Red");
				}
			if (other.name == "Joueur3") {
				CentralScript.changecolor("Blue");
			}
			if (other.name == "Joueur4") {
				CentralScript.changecolor("Yellow");
			}

			}
				
				// The effect is applied even after the round has ended. Only the colour change
				// above is skipped then.
				switch (bonus) {
					
				case 0:
						CentralScript.changetext ("Meteor Shower");
						// The loop runs 30 times and spawns one meteor per pass. The placement
						// bounds depend on the scene name: 45 and 25 on x and y in that scene, 20
						// and 10 in any other.
						int x = 30;
						while (x > 0) 
						{
							x -= 1;
							n = Instantiate (Resources.Load ("Meteor")) as GameObject;
						if(Application.loadedLevelName == "TronGame2560-1440v2"){
							n.transform.position = new Vector3 (Random.Range (45f, 25f), Random.Range (45f, 25f),0);}
						else{
							n.transform.position = new Vector3 (Random.Range (20f, 10f), Random.Range (20f, 10f),0);}
						}
						
						break;
						
				case 1:
						
						// Tornado is the longest Player countdown here, at 2500. Most other Player
						// effects use 500.
						PlayerScript = other.gameObject.GetComponent<Player>();
						PlayerScript.vaccumpower = true;
						PlayerScript.vaccumpowertimer = 2500;
						CentralScript.changetext ("Tornado");
						break;				
				
				case 2:
						
						PlayerScript = other.gameObject.GetComponent<Player>();
						PlayerScript.vaccummalus = true;
						PlayerScript.vaccummalustimer = 500;
						CentralScript.changetext ("Stinky Feet");
						break;
						
				case 3:
						// Food timing lives on the Level1 attached to the object named Main
						// Camera.
						level = GameObject.Find ("Main Camera");
						LevelScript = level.GetComponent<Level1>();
						LevelScript.TimeBeforeFood = 1;
						LevelScript.TimeBeforeFoodtimer = 50;
						LevelScript.TimebeforeDustend = 0;
						CentralScript.changetext ("Jungle Frenzy");
						break;
						
				case 4:
						
						PlayerScript = other.gameObject.GetComponent<Player>();
						PlayerScript.gravito = true;
						PlayerScript.gravitotimer = 500;
						CentralScript.changetext ("Laws of Attraction");
						break;
						
				case 5:
						
						PlayerScript = other.gameObject.GetComponent<Player>();
						// Speedmo sets speed to 0.2 with a countdown of only 100.
						PlayerScript.vitesse = 0.2f;
						PlayerScript.vitessetimer = 100;
						CentralScript.changetext ("Speedmo");
						break;
						
				case 6:
						
						PlayerScript = other.gameObject.GetComponent<Player>();
						PlayerScript.invinsible = true;
						PlayerScript.invinsibletimer = 500;
						CentralScript.changetext ("Invincible");
						break;
						
				case 7:
						CentralScript.changetext ("Indiana Walls");
						// Each pick adds 500 to the shared counter, so two quick picks stack to
						// 1000 wall steps.
						IndianaWall();
						break;
						
				case 8:
						CentralScript.changetext ("Indiana Walls");
						IndianaWall();
						break;
						
				case 9:
						CentralScript.changetext ("Indiana Walls");
						IndianaWall();
						break;
						
				case 10:
						CentralScript.changetext("Freeze!");
						PlayerScript = other.gameObject.GetComponent<Player>();
						PlayerScript.freeze = true;
						PlayerScript.freezetimer = 150;
						break;
						
				case 11:
						CentralScript.changetext ("Indiana Walls");
						IndianaWall();
						break;
						
				case 12:
						CentralScript.changetext ("Indiana Walls");
						IndianaWall();
						break;
						
				case 13:
						CentralScript.changetext ("Freedom to the wall");
						// The tag is chosen from the player's name. For any other name, list keeps
						// whatever it already held.
						if(other.name=="Joueur1")
							list = GameObject.FindGameObjectsWithTag ("Wall1");
						if(other.name=="Joueur2")
							list = GameObject.FindGameObjectsWithTag ("Wall2");
						if(other.name=="Joueur3")
							list = GameObject.FindGameObjectsWithTag ("Wall3");
						if(other.name=="Joueur4")
							list = GameObject.FindGameObjectsWithTag ("Wall4");
						foreach (GameObject go in list) {
							Wallscript = go.GetComponent<Wall>();
							// foodeaten is reset once per wall, which gives the same result as
							// resetting it once. If the player has no walls, it is not reset at
							// all.
							PlayerScript = other.GetComponent<Player>();
							PlayerScript.foodeaten = 0;
							Wallscript.fakedeath = true;
						}
						
						break;
						
				case 14:
						CentralScript.changetext ("Slippery SLope");
						if(other.name=="Joueur1")
							list = GameObject.FindGameObjectsWithTag ("Wall1");
						if(other.name=="Joueur2")
							list = GameObject.FindGameObjectsWithTag ("Wall2");
						if(other.name=="Joueur3")
							list = GameObject.FindGameObjectsWithTag ("Wall3");
						if(other.name=="Joueur4")
							list = GameObject.FindGameObjectsWithTag ("Wall4");
						foreach (GameObject go in list) {
							Wallscript = go.GetComponent<Wall>();
							// Both the walls and the player get the same countdown of 1000.
							Wallscript.loosetail = true;
							PlayerScript = other.GetComponent<Player>();
							PlayerScript.loosetail = true;
							PlayerScript.loosetailtimer = 1000;
							Wallscript.loosetailtimer = 1000;
						}
						break;
						
				}
					// Reached for every Player-tagged contact, so the pickup is always consumed by
					// a player. Non-player contacts leave it active.
					gameObject.SetActive(false);
			}
		}
	
	//Indiana wall func
	public static void moveWall ()
	{
		// The walls are found by name again on every call rather than cached.
		OutWallUp = GameObject.Find ("OutWallUp");
		OutWallDown = GameObject.Find ("OutWallDown");
		OutWallLeft = GameObject.Find ("OutWallLeft");
		OutWallRight = GameObject.Find ("OutWallRight");
		
		// Each call moves Up down, Down up, Right left and Left right by 0.001 and forces z to 0.
		// For example, 500 calls move each wall 0.5 units.
		VOutWallUp.x = OutWallUp.transform.position.x;
		VOutWallUp.y = OutWallUp.transform.position.y - 0.001f;
		VOutWallUp.z = 0;
		
		VOutWallDown.x = OutWallDown.transform.position.x;
		VOutWallDown.y = OutWallDown.transform.position.y + 0.001f;
		VOutWallDown.z = 0;
		
		VOutWallRight.x = OutWallRight.transform.position.x - 0.001f;
		VOutWallRight.y = OutWallRight.transform.position.y ;
		VOutWallRight.z = 0;
		
		VOutWallLeft.x = OutWallLeft.transform.position.x + 0.001f;
		VOutWallLeft.y = OutWallLeft.transform.position.y ;
		VOutWallLeft.z = 0;
		
		OutWallUp.transform.position = VOutWallUp;
		OutWallDown.transform.position = VOutWallDown;
		OutWallLeft.transform.position = VOutWallLeft;
		OutWallRight.transform.position = VOutWallRight;
		
		// One step is spent per call. moveWall does not check whether the counter is already zero
		// or below.
		wallNbTime -=1;
	}
	
	
	void IndianaWall ()
	{
		// Resets the global time scale to normal speed before adding 500 steps to the shared
		// counter.
		Time.timeScale = 1.0f;
		wallNbTime += 500;
	}
}

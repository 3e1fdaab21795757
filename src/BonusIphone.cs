/*
 * A pickup like Bonus that drifts after a random push and is destroyed outright rather than
 * deactivated. Its lifetime is counted in rendered frames. The effect index is fixed at 0, so
 * every Player-tagged contact colours the central text for that player, spawns the 30-meteor
 * Armagedon shower and destroys the pickup. The remaining cases set the same kinds of Player,
 * Level1 and Wall flags and countdowns as Bonus, some with different values and names.
 */
using UnityEngine;

public class BonusIphone : MonoBehaviour {
	
	Level1 LevelScript;
	Player PlayerScript;
	
	CentralText CentralScript;
	GameObject level;
	GameObject text;
	public GameObject n;
	int life = 400;
	public GameObject[] list;
	public Wall Wallscript;
	
	GameObject OutWallUp;
	GameObject OutWallDown;
	GameObject OutWallLeft;
	GameObject OutWallRight;
	
	Vector3 VOutWallUp;
	Vector3 VOutWallDown;
	Vector3 VOutWallLeft;
	Vector3 VOutWallRight;
	
	
	// Use this for initialization
	void Start () {
		// Gives each axis a whole number from -10 to 8, because the integer upper bound is
		// excluded.
		Vector3 rot = new Vector3(Random.Range(-10,9),Random.Range(-10,9),0);
		GetComponent<Rigidbody>().AddRelativeForce(rot);
		text = GameObject.Find("Central3DText");
		CentralScript = text.GetComponent<CentralText>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Counted per Update, so the lifetime depends on frame rate. DestroyImmediate removes the
		// object at once rather than at the end of the frame.
		life--;
		if (life == 0)
			DestroyImmediate (gameObject);
	}
	
	void OnTriggerEnter(Collider other){
		
		// Always 0 here, so the switch below always takes the meteor case.
		int bonus = 0;
		
		if (other.tag == "Player") {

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
				
			switch (bonus) {
				
			case 0: CentralScript.changetext ("Armagedon");
                    // The loop spawns 30 meteors. They are placed within 45 and 25 bounds in that
                    // scene, and within 20 and 10 bounds elsewhere.
                    int x = 30;
                    while (x > 0)
                    {
                        x -= 1;
                        n = Instantiate(Resources.Load("Meteor")) as GameObject;
                        if (Application.loadedLevelName == "TronGame2560-1440v2")
                        {

                            n.transform.position = new Vector3(Random.Range(45f, 25f), Random.Range(45f, 25f), 0);
                        }
                        else
                        {
                            n.transform.position = new Vector3(Random.Range(20f, 10f), Random.Range(20f, 10f), 0);
                        }
                        
                    }
						
						break;
						
						case 1:
						
						PlayerScript = other.gameObject.GetComponent<Player>();
						PlayerScript.vaccumpower = true;
						PlayerScript.vaccumpowertimer = 2500;
				CentralScript.changetext ("Tornado");
						break;				
						
						case 2:
						
						PlayerScript = other.gameObject.GetComponent<Player>();
						PlayerScript.vaccummalus = true;
						PlayerScript.vaccummalustimer = 500;
				CentralScript.changetext ("Smelly Feet");
						break;

		           case 3:
						level = GameObject.Find ("Main Camera");
						LevelScript = level.GetComponent<Level1>();
						LevelScript.TimeBeforeFood = 1;
						// Unlike Bonus, this case sets a food countdown of 200 and a dust end of
						// 500.
						LevelScript.TimeBeforeFoodtimer = 200;
						LevelScript.TimebeforeDustend = 500;
				CentralScript.changetext ("Jungle frenzy");
						break;
						
						case 4:
						
						PlayerScript = other.gameObject.GetComponent<Player>();
						PlayerScript.gravito = true;
						PlayerScript.gravitotimer = 500;
				CentralScript.changetext ("Splif politics");
						break;
						
						case 5:
						
						PlayerScript = other.gameObject.GetComponent<Player>();
						PlayerScript.vitesse = 0.2f;
						PlayerScript.vitessetimer = 100;
				CentralScript.changetext ("Speedmo");
						break;
						
						case 6:
						
						PlayerScript = other.gameObject.GetComponent<Player>();
						PlayerScript.invinsible = true;
						PlayerScript.invinsibletimer = 500;
				CentralScript.changetext ("Invinsible");
						break;

				case 7:
						
						CentralScript.changetext ("Slipery SLipy");
						
						// The wall tag follows the player's name. For any other name, list keeps
						// its previous contents.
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
							Wallscript.loosetail = true;
							PlayerScript = other.GetComponent<Player>();
							PlayerScript.loosetail = true;
							PlayerScript.loosetailtimer = 1000;
							Wallscript.loosetailtimer = 1000;
						}
						break;
						
				}
				// Reached only for Player-tagged contacts. Destroy takes effect at the end of the
				// frame.
				Destroy (gameObject);
		}
	}


}

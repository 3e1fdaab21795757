using UnityEngine;
using Alnevan;

public class Player : MonoBehaviour {
	private Vector3 _pos;
	/// <summary>
	/// Numpad layout: 8 up, 2 down, 4 left, 6 right. Any other value stops movement.
	/// </summary>
	public int dir = 8;
	GameObject Instancex;//Instanciate prefab
	public int playernumber = 1; // player1
	public int foodeaten;
	public Wall Wallscript;
	public bool invinsible;
	public bool vaccumpower;
	public bool vaccummalus;
	public bool freeze;
	public int invinsibletimer;
	public int vaccumpowertimer;
	public int vaccummalustimer;
	public int freezetimer;
	public bool gravito;
	public int gravitotimer;
	public int vitessetimer;
	public bool alive = true;
	CentralText CentralScript;
	GameObject text;//Central text that help player who won
	Level1 LevelScript;
	GameObject level;
	GameObject SuperPower;
	GameObject Water;
	GameObject Aura;
	GameObject Spot;//Light from center character
	GameObject Moustach;//Moustach from center character
	GameObject AudioSource;//Game audiosource from all audio
	SoundManager ScriptSound;
	public float light_intensiter = 0.86f; // spot intensiter
	public float vitesse = 0.1f; // movement speed caracter
	private float timer_start = 3; // timer before start
	public float difficulty_ai;
	private float timer_ai = 0.2f;	//timer update ai
	public bool is_AI = false;//if player is ai
	public bool loosetail;
	public int loosetailtimer;	//timer when taking bonus who make player loose his tail
	public ObjectPooler _objectpooler;	//init object pooler class
	public bool is_in_menu = true;
	public bool is_in_timer = true;
	public GameObject Wall1;
	public GameObject Wall2;
	public GameObject Explosionprefab;
	
	// Use this for initialization
	void Start () {
		_pos = transform.position;
		text = GameObject.Find ("Central3DText");		
		CentralScript = text.GetComponent<CentralText> ();
		level = GameObject.Find ("Main Camera");
		LevelScript = level.GetComponent<Level1> ();
		// Destroy is deferred to the end of the frame, so the rest of Start still runs.
		if (LevelScript.numberofplayer < playernumber)//destroy player doesn't exist in this scene
			Destroy(this.gameObject);
		SuperPower = GameObject.Find(this.name + "SuperPower");
		Water = GameObject.Find(this.name + "Water");
		Aura = GameObject.Find(this.name + "Aura");
		Spot = GameObject.Find(this.name + "Spot");
		Moustach = GameObject.Find(this.name + "Moustach");
		AudioSource = GameObject.Find("AudioSource");
		ScriptSound = AudioSource.GetComponent<SoundManager>();
		if (SuperPower != null)
			SuperPower.SetActive (false);//superpower is invisible
		if (Water != null)
			Water.SetActive (false);//water color is invisible
		if (Aura != null)
			Aura.SetActive (false);//winner aura is invisible
		// Overrides the field default. Each food adds 0.1 to the spot range, e.g. 5 foods give
		// 10.5.
		light_intensiter = 10f;
		_objectpooler = GameObject.Find("Main Camera").GetComponent<ObjectPooler>();
		// Every player adds 210 objects to the shared pool on the camera, so two players
		// pre-create 420.
		_objectpooler.InstantiatePool(Wall1, 100);
		_objectpooler.InstantiatePool(Wall2, 100);
		_objectpooler.InstantiatePool(Explosionprefab, 10);
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied each frame, so it replaces the rotation set by the keys on the next frame.
		if (dir == 8)
		{
			Moustach.transform.localEulerAngles = new Vector3(0, 0, 180);
		}
		if (dir == 2)
		{
			Moustach.transform.localEulerAngles = new Vector3(0, -180, 180);
		}
		if (dir == 4)
		{
			Moustach.transform.localEulerAngles = new Vector3(0, -90, 180);
		}
		if (dir == 6)
		{
			Moustach.transform.localEulerAngles = new Vector3(0, 90, 180);
		}
		// Runs down for every player. MoveLeft/MoveRight reset it to difficulty_ai, so the AI
		// turns at most once per difficulty_ai seconds.
		timer_ai -= Time.deltaTime;	//update ai timer for make players less fast
		// Players move and leave walls after the countdown, and also while the menu is shown.
		if (is_in_timer == false || is_in_menu == true) {
			if (freeze == false) {
				WallCreate ();//always update wall
			}
			UpdateControl ();
		}
		else {
			timer_start -= Time.deltaTime;//update wait timer
			CentralScript.changetext(Mathf.Round(timer_start).ToString());//change 3D text
			// Ends at 0.6 so the rounded text shows 3, 2, 1 and never 0.
			if (timer_start <= 0.6f)//timer wait time
			{
				is_in_timer = false;
				CentralScript.changetext(" ");//clean 3d text
				ScriptSound.playSfx("begin"); // play sfx who say play game
			}
		}
		if (CentralScript.is_in_menu == false) {
			is_in_menu = false;
		}
		//update all bonus timer on player
		gravitotimer -= 1;
		loosetailtimer -= 1;
		vaccummalustimer -= 1;
		vaccumpowertimer -= 1;
		vitessetimer -= 1;
		invinsibletimer -= 1;
		freezetimer -= 1;
		if (invinsibletimer < 0)
		{
			invinsible = false;
		}
		if (vitessetimer < 0)
		{
			vitesse = 0.1f;
		}
		if (vaccummalustimer < 0)
		{
			vaccummalus = false;
		}
		if (vaccumpowertimer < 0)
		{
			vaccumpower = false;
		}
		if (gravitotimer < 0)
		{
			gravito = false;
		}
		// Needs exactly 0, which the timer passes once after being set positive. Speed is restored
		// here because the freeze block below keeps it at 0.
		if (freezetimer == 0)//reinit to normal after delete freeze bonus
		{
			freeze = false;
			vitesse = 0.1f;
		}
		if (loosetailtimer < 0)
		{
			loosetail = false;
		}
		// Once any player has died, every remaining player writes its win text each frame. The dead
		// one still updates until its Destroy at the end of the frame, and must not claim the win.
		if (alive && LevelScript.numberofplayeralive < LevelScript.numberofplayer) {
			if (this.name == "Joueur1")  // check the player who win for color in 3D text
			{
				CentralScript.changetext("Green Wins");
			} 
			else if (this.name == "Joueur2") 
			{
				CentralScript.changetext("Red Wins");
			} 
			else if (this.name == "Joueur3") 
			{
				CentralScript.changetext("Blue Wins");
			} 
			else if (this.name == "Joueur4")
			{
				CentralScript.changetext("Yellow Wins");
			}
		}
		if (Application.loadedLevelName != "Iphone") {//update superpower visibility on player not on iphone (cause failed on iphone)
			if (SuperPower != null && invinsible == true) {
				SuperPower.SetActive (true);
			} else if (SuperPower != null){
				SuperPower.SetActive (false);
			}
		}
		// Runs after the timer resets so a frozen player stays at zero speed.
		if (freeze == true) {
			vitesse = 0.0f;
		}
		if (is_in_menu == true) {
			CentralScript.changetext("Play");
		}
		if (is_AI == true) {
			if (timer_ai < 0) {
				Vector3 start = new Vector3(Moustach.transform.position.x, Moustach.transform.position.y, Moustach.transform.position.z);
				Debug.DrawRay(start, Moustach.transform.forward, Color.green);
				Debug.DrawRay(start, Moustach.transform.right, Color.green);
				Debug.DrawRay(start, -Moustach.transform.right, Color.green);
				// Probes ahead and to both sides in 0.1 steps up to about 1.1. The first step that
				// finds something decides the turn.
				for( float distance = 0.1f; distance <= 1.1f; distance += 0.1f )
				{
					RaycastHit[] hits = Physics.RaycastAll(start, Moustach.transform.forward, distance);
					RaycastHit[] hitsright = Physics.RaycastAll(start, Moustach.transform.right, distance);
					RaycastHit[] hitsleft = Physics.RaycastAll(start, -Moustach.transform.right, distance);
					// hits[0] is read only after Raycast confirmed a hit, so the array is not
					// empty. An obstacle ahead that is not a bonus forces a turn.
					if( Physics.Raycast( start, Moustach.transform.forward, distance ) && hits[0].transform.tag != "Bonus" )  
					{
						ChooseSideToTurn();	//choose randomly side to turn
						break;
					}
					// A bonus to either side draws the AI toward it.
					if( Physics.Raycast( start, Moustach.transform.right, distance ) && hitsright[0].transform.tag == "Bonus" )  
					{
						MoveRight();	//choose to turn right to try catch bonus
						break;
					}
					if( Physics.Raycast( start, -Moustach.transform.right, distance ) && hitsleft[0].transform.tag == "Bonus" )  
					{
						MoveLeft();	//choose to turn left to try catch bonus

						break;
					}
				}
			}
		}
	}
	
	// move player
	void Move(float x, float y) {
		_pos.x = transform.position.x + x;
		_pos.y = transform.position.y + y;
		_pos.z = transform.position.z;
		transform.position = _pos;
	}
	/// <summary>
	/// A non-bonus hit on the right turns left, and one on the left turns right, checking the right
	/// side first at each distance.
	/// </summary>
	void ChooseSideToTurn() {	//check both side for turn without obstacle
		float distance = 0.1f;
		for( ; distance <= 2.0f; distance += 0.1f )
		{
			RaycastHit[] hitsright = Physics.RaycastAll(Moustach.transform.position, Moustach.transform.right, distance);
			RaycastHit[] hitsleft = Physics.RaycastAll(Moustach.transform.position, -Moustach.transform.right, distance);
			if( Physics.Raycast( Moustach.transform.position, Moustach.transform.right, distance ) && hitsright[0].transform.tag != "Bonus" )  
			{
				MoveLeft();	//if can turn left auto turn left
				break;
			}
			if( Physics.Raycast( Moustach.transform.position, -Moustach.transform.right, distance ) && hitsleft[0].transform.tag != "Bonus" )  
			{
				MoveRight();//if can turn right auto turn right
				break;
			}
		}
		// Reached when neither side found a non-bonus hit within 2 units. Then a side is picked at
		// random.
		if (distance >= 2f) {	// if it's surrounded choose somewhere to turn
			// The int overload excludes 2, so each side has a 50% chance.
			if (Random.Range(0, 2) == 1)
				MoveRight();
			else
				MoveLeft();
		}
	}
	void MoveLeft() {
		if (dir == 2)
			dir = 4;
		else if (dir == 4)
			dir = 8;
		else if (dir == 8)
			dir = 6;
		else if (dir == 6)
			dir = 2;
		timer_ai = difficulty_ai;	//init difficult
	}
	void MoveRight() {
		if (dir == 2)
			dir = 6;
		else if (dir == 4)
			dir = 2;
		else if (dir == 8)
			dir = 4;
		else if (dir == 6)
			dir = 8;
		timer_ai = difficulty_ai;	//init difficult
	}
	/// <summary>
	/// A key for the opposite direction is ignored, so a player cannot reverse straight back.
	/// </summary>
	void UpdateControl() {	//move player direction depending on key pressed
		if (playernumber == 1)  //player 1 controller z q s d
		{
			if (Input.GetKeyDown("w") || Input.GetKeyDown("z")) {
				if (dir != 2) {
					dir = 8;
					Moustach.transform.rotation = Quaternion.Euler(-90, 0, 0);
				}
			}
			if (Input.GetKeyDown("s")) {
				if (dir != 8)
				{
					dir = 2;
					Moustach.transform.rotation = Quaternion.Euler(-90, -180, 0);
				}
			}
			if (Input.GetKeyDown("a") || Input.GetKeyDown("q")) {
				if (dir != 6)
				{
					dir = 4;
					Moustach.transform.rotation = Quaternion.Euler(0, -90, -90);
				}
			}
			if (Input.GetKeyDown("d")) 
			{
				if (dir != 4)
				{
					dir = 6;
					Moustach.transform.rotation = Quaternion.Euler(0, 90, -90);
				}
			}
		}
		else if (playernumber == 2) ////player 2 controller up left right down keyboard
		{
			if (Input.GetKeyDown(KeyCode.UpArrow)) {
				if (dir != 2) {
					dir = 8;
					Moustach.transform.rotation = Quaternion.Euler(-90, 0, 0);
				}
			}
			if (Input.GetKeyDown(KeyCode.DownArrow)) {
				if (dir != 8)
				{
					dir = 2;
					Moustach.transform.rotation = Quaternion.Euler(-90, -180, 0);
				}
			}
			if (Input.GetKeyDown(KeyCode.LeftArrow)) 
			{
				if (dir != 6)
				{
					dir = 4;
					Moustach.transform.rotation = Quaternion.Euler(0, -90, -90);
				}
			}
			if (Input.GetKeyDown(KeyCode.RightArrow))
			{
				if (dir != 4)
				{ 
					dir = 6;
					Moustach.transform.rotation = Quaternion.Euler(0, 90, -90);
				}
			}
		}
		else if (playernumber == 3)	//player 3 controler numpad on keyboard
		{
			if (Input.GetKeyDown(KeyCode.Keypad8)) {
				if (dir != 2) {
					dir = 8;
				}
			}
			if (Input.GetKeyDown(KeyCode.Keypad5)) {
				if (dir != 8)
				{
					dir = 2;
				}
			}
			if (Input.GetKeyDown(KeyCode.Keypad4)) {
				if (dir != 6)
				{
					dir = 4;
				}
			}
			if (Input.GetKeyDown(KeyCode.Keypad6)) 
			{
				if (dir != 4)
				{ 
					dir = 6;
				}
			}
		}
		else if (playernumber == 4)	//player 4 controller i j k l
		{
			if (Input.GetKeyDown("i")) {
				if (dir != 2) {
					dir = 8;
				}
			}
			if (Input.GetKeyDown("k")) {
				if (dir != 8)
				{
					dir = 2;
				}
			}
			if (Input.GetKeyDown("j")) {
				if (dir != 6)
				{
					dir = 4;
				}
			}
			if (Input.GetKeyDown("l")) 
			{
				if (dir != 4)
				{
					dir = 6;
				}
			}
		}
		if (dir == 8)  //up
			Move (0f, vitesse);
		if (dir == 2)   //down
			Move (0f, -vitesse);
		if (dir == 4)  //left
			Move (-vitesse, 0f);
		if (dir == 6)  //right
			Move (vitesse, 0f);
		// Escape returns to the menu. Return restarts the single or two-player scene by player
		// count.
		if (Input.GetKeyDown(KeyCode.Escape)) { //reload main menu with escape
			Application.LoadLevel("IphoneBlack");
		}
		if (Input.GetKeyDown(KeyCode.Return) && LevelScript.numberofplayer == 1) {   //reload game with key return only screen
			Application.LoadLevel("IphoneBlackSingle");
		}
		if (Input.GetKeyDown(KeyCode.Return) && LevelScript.numberofplayer == 2) {   //reload game with key return multiplayer
			Application.LoadLevel("IphoneBlackGame");
		}
	}
	/// <summary>
	/// Drops one pooled wall segment per frame at the player's position, carrying food count and
	/// tail-loss state.
	/// </summary>
	void WallCreate() {	//only create wall and update wall
		if (playernumber == 1)	//create wall1 for player 1
			Instancex = _objectpooler.GetObjFromPool(Wall1);
		else if (playernumber == 2)	//or wall2 for player 2
			Instancex = _objectpooler.GetObjFromPool(Wall2);
		else	//or wall3, wall4 from Resources for players 3 and 4
			Instancex = _objectpooler.GetObjFromPool(Resources.Load("Wall" + playernumber) as GameObject);
		Instancex.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);//init position to center player
		Wallscript = Instancex.GetComponent<Wall>();// load script
		Wallscript.uplife(foodeaten);
		Wallscript.loosetail = loosetail;
		Wallscript.loosetailtimer = loosetailtimer;
		// Activated after setup, so the segment appears already placed and configured.
		Instancex.SetActive(true);
	}
	void Explosion()	//create prefab explosion at transform when player is die
	{
		Instancex = _objectpooler.GetObjFromPool(Explosionprefab);
		Instancex.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);//instantiate explosion at correct position
		Instancex.SetActive(true);
	}
	void ExplosionBlast() {
		float radius = 10f;
		float power = 150f;
		// Centre is the last position set by Move, raised 3 units and flattened to z = 0.
		Vector3 pos = _pos;
		pos.z = 0f;
		pos.y = pos.y + 3f;  //explosion be out from seat height
		Collider[] colliders = Physics.OverlapSphere (pos, radius);
		foreach (Collider hit in colliders) {
			// Only this player's own wall clones are pushed. Other rigidbodies in range are left
			// alone.
			if (hit && hit.GetComponent<Rigidbody> ()) {	//add force on only wall make explosion only on wall don't affect weel
				if (playernumber == 1 && hit.name == "Wall1(Clone)")
					hit.GetComponent<Rigidbody>().AddExplosionForce(power, pos, radius, 3.0F);
				if (playernumber == 2 && hit.name == "Wall2(Clone)")
					hit.GetComponent<Rigidbody>().AddExplosionForce(power, pos, radius, 3.0F);
				if (playernumber == 3 && hit.name == "Wall3(Clone)")
					hit.GetComponent<Rigidbody>().AddExplosionForce(power, pos, radius, 3.0F);
				if (playernumber == 4 && hit.name == "Wall4(Clone)")
					hit.GetComponent<Rigidbody>().AddExplosionForce(power, pos, radius, 3.0F);
			}
		}
	}
	void FixedUpdate() {
		// Water follows invinsibletimer, not the invinsible flag.
		if (invinsibletimer > 0)
		{
			Water.SetActive(true);
		}
		else
		{
			Water.SetActive(false);
		}
	}
	void OnTriggerEnter (Collider other) {	//OnTriggerEnter tells us when we have collided with another gameObject. 
		// Food is checked first and never kills. It raises the score and widens the spotlight.
		if (other.name == "Food(Clone)") {//collide with item food
			ScriptSound.playSfx("snes-startup");
			light_intensiter = light_intensiter + 0.1f;
			foodeaten++;//increase food score
			if (Spot != null)
			{
				Spot.GetComponent<Light>().range = light_intensiter;//add spotlight on player depending on score
			}
		} else if (invinsible == true){ //or collide with item wall when other player have invincible
			Explosion();
			ExplosionBlast();
			if (other.tag == "OutWall")
			{
				// The alive check makes the count drop once per player, even if several triggers
				// fire before Destroy takes effect.
				if (alive == true) {
					LevelScript.numberofplayeralive -= 1;	//decrease number of player alive for end win condition
				}
				alive = false;
				// End text is only shown outside the menu: Draw with two or more players, the
				// score when playing alone.
				if (is_in_menu == false && LevelScript.numberofplayeralive <= 0 && LevelScript.numberofplayer >= 2) {
					CentralScript.changetext("Draw");	//game ended and multiplayer all die show draw text
				}
				if (is_in_menu == false && LevelScript.numberofplayeralive <= 0 && LevelScript.numberofplayer == 1) {
					CentralScript.changetext("Score : " + foodeaten);	//game ended and only player 1 die show you had point
				}
				Destroy (this.gameObject);
			}
		}
		else if (other.name != "Food(Clone)" && other.name != "Bonus(Clone)") { //others collide die based on OnTriggerEnter that Destroy player
			// Any contact other than food or bonus kills the player.
			if (alive == true) {
				LevelScript.numberofplayeralive -= 1;	//decrease number of player alive for end win condition
			}
			alive = false;
			Explosion();
			ExplosionBlast();
			if (is_in_menu == false && LevelScript.numberofplayeralive <= 0 && LevelScript.numberofplayer >= 2) {
				CentralScript.changetext("Draw");	//game ended and multiplayer all die show draw text
			}
			if (is_in_menu == false && LevelScript.numberofplayeralive <= 0 && LevelScript.numberofplayer == 1) {
				CentralScript.changetext("Score : " + foodeaten);	//game ended and only player 1 die show you had point
			}
			Destroy (this.gameObject);
		}
	}
}

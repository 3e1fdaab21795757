/*
 * Shows short-lived messages in a TextMesh and tracks the end of a round. Once a win, draw or
 * score message is shown, thisistheend is set and later messages are ignored. Update clears the
 * text 200 frames after the last change. While the round is ending, it runs two three-second
 * countdowns, either of which loads the IphoneBlack scene. Escape and Return also load scenes, and
 * hovering enlarges the text.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class CentralText : MonoBehaviour {
	TextMesh central;
	int timer;
	public bool thisistheend = false;
	public float timerend = 3f;
	public float timer_reboot = 3f;	
	public bool is_in_menu = true;
	/// <summary>
	/// Indexed as green, red, yellow, blue, then draw, so a Draw message needs at least five
	/// entries.
	/// </summary>
	public Color32[] Textcolor;
	Level1 LevelScript;
	GameObject level;
	
	// Use this for initialization
	void Start () {
		central = GetComponent<TextMesh>();
		central.text = string.Empty;
		level = GameObject.Find("Main Camera");
		LevelScript = level.GetComponent<Level1>();
	}
	
	public void changetext(string tmp)
	{
		if (thisistheend == false && central.text != "Red Wins" && central.text != "Green Wins" &&
		    central.text != "Yellow Wins" && central.text != "Blue Wins" && central.text != "Draw") {
			// The message stays visible for 200 frames, counted down in Update.
			timer = 200;
			
			// The pattern matches "score :" followed by any number of spaces anywhere in the text,
			// ignoring case, so "Score : 12" also ends the round.
			if(tmp == "Red Wins"  || tmp == "Green Wins" || tmp == "Yellow Wins" || tmp == "Blue Wins" || tmp == "Draw" ||
			   Regex.IsMatch(tmp, "score : *", RegexOptions.IgnoreCase))
			{
				thisistheend = true;
				if(tmp == "Green Wins")
				   central.color = Textcolor[0];
				if(tmp == "Red Wins")
				   central.color = Textcolor[1];
				if(tmp == "Yellow Wins")
				   central.color = Textcolor[2];
				if(tmp == "Blue Wins")
				   central.color = Textcolor[3];
				if(tmp == "Draw")
				   central.color = Textcolor[4];
			}
			central.text = tmp;
		}
	}
	
	public void changecolor(string tmp)
	{
		if(tmp == "Green")
			central.color = Textcolor[0];
		if(tmp == "Red")
			central.color = Textcolor[1];
		if(tmp == "Yellow")
			central.color = Textcolor[2];
		if(tmp == "Blue")
			central.color = Textcolor[3];
	}

	// Update is called once per frame
	void Update () {
		// Keeps decreasing below zero, so the text is cleared on every later frame until
		// changetext resets it.
		timer--;
	if (thisistheend)
		timerend -= Time.deltaTime;
		// Once the round ends, timerend and timer_reboot both count down from 3 seconds. Whichever
		// passes its limit first triggers the reload.
		if (timer < 0)
			central.text = string.Empty;
		if (timerend < 0f)
			Application.LoadLevel ("IphoneBlack");
		if (central.text == "Red Wins" || central.text == "Green Wins" || central.text == "Yellow Wins" ||
	   	    central.text == "Blue Wins" || central.text == "Draw" || thisistheend)
			timer_reboot -= Time.deltaTime;
		if(timer_reboot <= 0)
			Application.LoadLevel ("IphoneBlack");
			if (Input.GetKeyDown (KeyCode.Escape))
				Application.LoadLevel ("IphoneBlack");
			// Return picks a scene by player count. Counts other than 1 or 2 load nothing.
			if (Input.GetKeyDown (KeyCode.Return) && LevelScript.numberofplayer == 1)
				Application.LoadLevel ("IphoneBlackSingle");
			if (Input.GetKeyDown (KeyCode.Return) && LevelScript.numberofplayer == 2)
				Application.LoadLevel ("IphoneBlackGame");
	}
		
	void OnMouseExit()
	{
		// Hovering switches the characterSize between 0.47 and 0.53.
		central.characterSize = 0.47f;
	}
	
	void OnMouseEnter()
	{
		central.characterSize = 0.53f;
	}
}

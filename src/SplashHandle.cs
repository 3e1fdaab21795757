using UnityEngine;
using System.Collections;

public class SplashHandle : MonoBehaviour {
	// Use this for initialization
	void Start () {	
		StartCoroutine(WaitSplashScreen());
	}//start
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so the Logo scene loads 3 s after start unless timeScale is
	/// 0.
	/// </summary>
	IEnumerator WaitSplashScreen() {
		//currently doing nothing for wait three second during splash screen
		yield return new WaitForSeconds(3);
		Application.LoadLevel("Logo");
		
	}//SplashScreen
}//Scripts class

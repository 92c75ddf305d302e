/*
 * Starts ad loading and the splash ad call, then loads the Main Menu scene after two seconds.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {


	// Use this for initialization

	void Awake () {
		
		AdmobAd.Instance ().LoadInterstitialAd (true);
		
		
	}


	void Start () {
		AddControllerScript.Splash ();


	StartCoroutine ("Wait");
	}
	
	
	IEnumerator Wait(){
		yield return new WaitForSeconds(2);
		Application.LoadLevel("Main Menu");
	}
}

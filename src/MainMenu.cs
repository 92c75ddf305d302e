/*
 * Runs the main menu. It restores the saved control mode and sound state onto the settings UI,
 * opens settings on first launch, and handles the play, store-link, sound and control-choice
 * buttons. The control mode persists in the Tilt preference, while sound lives only in the global
 * listener volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public Button buttons;
	public Button Tilt;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject settingBtn;
	public GameObject settingUI;
	public GameObject loading;

	void Awake (){
		AdmobAd.Instance ().LoadInterstitialAd (true);


	}

	// Use this for initialization
	void Start () {
		
		AddControllerScript.MainMenuAdds ();
		// An unset setting key reads as 0, so settings open once and the key is then set.
		if (PlayerPrefs.GetInt ("setting") == 0) {
			settingUI.SetActive (true);
			PlayerPrefs.SetInt ("setting" , 1);
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// The chosen control mode is drawn opaque and the other at half alpha; 0 means buttons and
		// 1 means tilt.
		if(PlayerPrefs.GetInt ("Tilt") == 0 ){
			buttons.image.color = new Color (1f , 1f , 1f , 1f); 
			Tilt.image.color = new Color (1f , 1f , 1f , .5f); 
		}

		if(PlayerPrefs.GetInt ("Tilt") == 1 ){
			buttons.image.color = new Color (1f , 1f , 1f , .5f); 
			Tilt.image.color = new Color (1f , 1f , 1f , 1f); 
		}
		
		// Only a volume of exactly 0 or 1 updates the icons; any other value keeps their state
		// from the scene.
		if(AudioListener.volume == 0 ){

			soundOn.SetActive(false);
			soundOff.SetActive(true);
		}
		
		if(AudioListener.volume == 1){
			soundOn.SetActive(true);
			soundOff.SetActive(false);
		}
		
	}
	
	public void Play(){
	loading.SetActive (true);
		AddControllerScript.LoadLevelAds ("Vehicle Selection");
	}



	public void MoreApps(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	public void facebook(){
	}
	
	public void playStore(){
		Application.OpenURL ("market://details?id=com.example.GoatSim");
	}
	
	/// <summary>
	/// Pressing the on icon mutes and shows the off icon; SoundOff does the reverse.
	/// </summary>
	public void SoundOn ()
	{
		soundOn.SetActive(false);
		soundOff.SetActive(true);
		
		AudioListener.volume = 0;
		
		
	}
	
	
	public void SoundOff ()
	{

		soundOn.SetActive(true);
		soundOff.SetActive(false);
		
		AudioListener.volume = 1;

	}
	


public void Button()
	{
		buttons.image.color = new Color (1f , 1f , 1f , 1f); 
		Tilt.image.color = new Color (1f , 1f , 1f , .5f); 

		PlayerPrefs.SetInt ("Tilt" , 0);
	}

	public void tilt()
	{
		buttons.image.color = new Color (1f , 1f , 1f , .5f); 
		Tilt.image.color = new Color (1f , 1f , 1f , 1f); 

		PlayerPrefs.SetInt ("Tilt" , 1);
	}

	public void closeBtn()
	{
		settingUI.SetActive (false);
	}

	public void SettingsButton()
	{
		settingUI.SetActive (true);
	}
}

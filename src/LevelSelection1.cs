/*
 * Drives the level-selection screen. It unlocks level buttons up to the saved UnlockedLevel count,
 * stores the chosen level in PlayerPrefs and loads that level's scene after a two-second loading
 * screen. Watching an ad can unlock one more level, up to ten.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection1 : MonoBehaviour {
	public GameObject[] levels; 
	public GameObject Loading;
	public GameObject skipDialog;
	void Awake () {
	
		AdmobAd.Instance ().LoadInterstitialAd (true);
	}
	
	void Start () {

		AddControllerScript.LevelSelectionAds ();
		// An unset UnlockedLevel reads as 0, so the first visit unlocks one button.
		if(PlayerPrefs.GetInt ("UnlockedLevel") == 0)
		{
			PlayerPrefs.SetInt ("UnlockedLevel" , 1);
		}
	setLocks();
	}

	public void setLocks(){

		print (PlayerPrefs.GetInt("UnlockedLevel"));

		// Buttons unlock by position: UnlockedLevel 3 enables levels[0] to levels[2] and hides
		// each one's first child, so levels needs at least that many entries.
		for(int i =0; i < PlayerPrefs.GetInt("UnlockedLevel") ; i++) {
			levels[i].GetComponent<Button> ().enabled = true;
			levels[i].transform.GetChild (0).gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Each LevelN handler saves N as Level, shows the loading panel and starts wait, which loads
	/// the scene named Level followed by N, such as Level3.
	/// </summary>
	public void Level1 ()
	{
		PlayerPrefs.SetInt ("Level" , 1);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	
	public void Level2 ()
	{
		PlayerPrefs.SetInt ("Level" , 2);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level3 ()
	{
		PlayerPrefs.SetInt ("Level" , 3);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level4 ()
	{
		PlayerPrefs.SetInt ("Level" , 4);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level5 ()
	{
		PlayerPrefs.SetInt ("Level" , 5);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level6 ()
	{
		PlayerPrefs.SetInt ("Level" , 6);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level7 ()
	{
		PlayerPrefs.SetInt ("Level" , 7);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level8 ()
	{
		PlayerPrefs.SetInt ("Level" , 8);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level9 ()
	{
		PlayerPrefs.SetInt ("Level" , 9);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level10 ()
	{
		PlayerPrefs.SetInt ("Level" , 10);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level11 ()
	{
		PlayerPrefs.SetInt ("Level" , 11);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level12 ()
	{
		PlayerPrefs.SetInt ("Level" , 12);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level13 ()
	{
		PlayerPrefs.SetInt ("Level" , 13);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}
	
	public void Level14 ()
	{
		PlayerPrefs.SetInt ("Level" , 14);
		Loading.SetActive(true);
		StartCoroutine ("wait");	
	}

	public void Back()
	{
		Application.LoadLevel ("Vehicle Selection");
	}

	public void SkipButton()
	{
		skipDialog.SetActive (true);
	}

	public void WatchNowBtn()
	{

		AddControllerScript.ShowChartBoost ();

		// Unlocking stops at 10; once that count is reached, the dialog stays open and nothing
		// changes.
		if (PlayerPrefs.GetInt ("UnlockedLevel") < 10) {
			PlayerPrefs.SetInt ("UnlockedLevel",PlayerPrefs.GetInt("UnlockedLevel") + 1);
			skipDialog.SetActive (false);
			setLocks ();
		}
	}

	public void LaterBtn()
	{
		skipDialog.SetActive (false);
	}

	
	IEnumerator wait(){
	
			// The two-second wait keeps the loading panel on screen before the scene switch.
			yield return new WaitForSeconds(2);

		Application.LoadLevel("Level"+PlayerPrefs.GetInt ("Level"));

			StopCoroutine("wait");
		}
	
	
}

/*
 * Runs a vehicle selection screen where selectedVehicle indexes both List and Car_Specs. Every
 * frame, Update sets which arrow buttons show and whether buy or select shows, from the
 * PlayerPrefs flags "Vehicle1" to "Vehicle3" (1 means owned). Buying goes BuyButton, then
 * unlockDialog, then yesButton, then unlockFunction, which subtracts the price from "TotalEarning"
 * and sets the flag. The next Update then swaps the buy button for select. NextButton saves the
 * choice and loads "Level Selection".
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour {

	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject backButton;
	public GameObject selectButton;

	public Text totalEarningTxt;

	public GameObject unlockDialog;
	public GameObject insuficientCash;

	private bool isLocked;
	public GameObject buyBtn;

	public GameObject[] List;
	public int Vehicle2Price;
	public int Vehicle3Price;
	public int selectedVehicle;
	public Transform[] Car_Specs;

	void Awake()
	{
		AdmobAd.Instance ().LoadInterstitialAd (true);
	}

	void Start () {
		// The first vehicle is marked owned on every start, so index 0 is never locked.
		PlayerPrefs.SetInt ("Vehicle1", 1);
		isLocked = false;
		totalEarningTxt.text = "$" + PlayerPrefs.GetInt ("TotalEarning");
		PlayerPrefs.SetInt ("Level", 1);
	}
	

	void Update () {
		// With three vehicles, max is 2: index 1 shows both arrows, index 0 hides left and index 2
		// hides right.
		setLeftRightButtons (selectedVehicle, 0, List.Length - 1);

		setLocks ();
		totalEarningTxt.text = " $ " + PlayerPrefs.GetInt ("TotalEarning")+"";
	}

	// LeftButtons RightButtons Functions..
	void setLeftRightButtons(int number, int min, int max)
	{
		if (number != min && number != max) 
		{
			rightButton.SetActive (true);
			leftButton.SetActive (true);
		}
		if (number == min) 
		{
			leftButton.SetActive (false);
			rightButton.SetActive (true);
		}
		if (number == max) 
		{
			rightButton.SetActive (false);
			leftButton.SetActive (true);
		}
	}

	void showDialogs()
	{
		if (selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") >= Vehicle2Price && PlayerPrefs.GetInt ("Vehicle2") == 0) 
		{
		}
		else if (selectedVehicle == 2 && PlayerPrefs.GetInt ("TotalEarning") >= Vehicle3Price && PlayerPrefs.GetInt ("Vehicle3") == 0) 
		{
		}
	}

	void unlockFunction()
	{
		// For example, earnings of 500 and a price of 300 store 200 and set Vehicle2 to 1.
		if (selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") >= Vehicle2Price) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") -Vehicle2Price);
			PlayerPrefs.SetInt ("Vehicle2", 1);
			isLocked = true;
		} 
		else if(selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") <= Vehicle2Price)
		{
			insuficientCash.SetActive (true);
		}

		if (selectedVehicle == 2 && PlayerPrefs.GetInt ("TotalEarning") >= Vehicle3Price) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") -Vehicle3Price);
			PlayerPrefs.SetInt ("Vehicle3", 1);
			isLocked = true;
		}
		else if(selectedVehicle == 2 && PlayerPrefs.GetInt ("TotalEarning") <= Vehicle3Price)
		{
			insuficientCash.SetActive (true);
		}
	}

	void setLocks()
	{
		buyBtn.SetActive (false);
		// Cleared first, so an index past 2 leaves buy hidden, isLocked false and selectButton as
		// it was.
		isLocked = false;
		if (selectedVehicle == 0 && PlayerPrefs.GetInt ("Vehicle1") == 0) {
			buyBtn.SetActive (true);
			selectButton.SetActive (false);
			isLocked = true;
		} 
		else if (selectedVehicle == 0 && PlayerPrefs.GetInt ("Vehicle1") == 1) {
			buyBtn.SetActive (false);
			selectButton.SetActive (true);
			isLocked = false;
		}

		if (selectedVehicle == 1 && PlayerPrefs.GetInt ("Vehicle2") == 0) {
			buyBtn.SetActive (true);
			selectButton.SetActive (false);
			isLocked = true;
		} 
		else if (selectedVehicle == 1 && PlayerPrefs.GetInt ("Vehicle2") == 1) {
			buyBtn.SetActive (false);
			selectButton.SetActive (true);
			isLocked = false;
		}

		if (selectedVehicle == 2 && PlayerPrefs.GetInt ("Vehicle3") == 0) {
			buyBtn.SetActive (true);
			selectButton.SetActive (false);
			isLocked = true;
		} 
		else if (selectedVehicle == 2 && PlayerPrefs.GetInt ("Vehicle3") == 1) {
			buyBtn.SetActive (false);
			selectButton.SetActive (true);
			isLocked = false;
		}
	}

	/// <summary>
	/// Car_Specs must be at least as long as mlist, because the same index is used for both.
	/// </summary>
	void setAllGameObjectFalse(GameObject[] mlist)
	{
		for (int c = 0; c < mlist.Length; c++) 
		{
			mlist [c].gameObject.SetActive (false);
			Car_Specs [c].gameObject.SetActive (false);
		}
	}

	void setGameObjectActive(GameObject[] mlist, int n)
	{
		Car_Specs [n].gameObject.SetActive (true);
		mlist [n].gameObject.SetActive (true);
	}




	// Buttons Functions...
	public void LeftButton () {
		// No bounds check here; the index stays in range only because setLeftRightButtons hides
		// the arrow at each end.
		selectedVehicle--;
		setAllGameObjectFalse (List);
		setGameObjectActive (List, selectedVehicle);
	}


	public void RightButton () {
		selectedVehicle++;
		setAllGameObjectFalse (List);
		setGameObjectActive (List, selectedVehicle);
	}


	public void NextButton () {
		if (isLocked) 
		{
			showDialogs ();
		} 
		else 
		{
			// Stored 1-based, so index 0 is saved as vehicle 1.
			PlayerPrefs.SetInt ("Vehicle", selectedVehicle + 1);
			Application.LoadLevel ("Level Selection");
		}
	}

	public void HomeButton () {
		Application.LoadLevel ("Main Menu");
	}

	public void BuyButton () {
		unlockDialog.SetActive (true);
	}

	public void yesButton () {
		unlockFunction ();
		// Update overwrites this text in its own format on the next frame.
		totalEarningTxt.text = " " + PlayerPrefs.GetInt ("TotalEarning") + " $";
		unlockDialog.SetActive (false);
	}

	public void noButton () {
		unlockDialog.SetActive (false);
	}

	public void OKButton () {
		insuficientCash.SetActive (false);
	}
}

/*
 * Handles this vehicle's trigger contacts: it animates gates open and shut, hides targets and
 * loading points while counting them up in the "NextTarget" PlayerPrefs key, and ends the level on
 * a crash or at the end point. Level results go to the "Game Over" scene through the "Time",
 * "Earning" and "GameOver" keys. Both coroutines make the rigidbody kinematic first, so the
 * vehicle stays put during the wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Triggers : MonoBehaviour
{
	public GameObject backGate;
	bool canStartDelivery = true;
	GameObject parking;
	public GameObject RCCCanvas;

	void OnTriggerEnter(Collider other)
	{
		// Each tag check is separate, so one collider is tested against every case; a "Gate" needs
		// Animation components on its first two children.
		if(other.GetComponent<Collider>().tag == "Gate")
		{
			other.GetComponent<Collider>().transform.GetChild(0).GetComponent<Animation>().Play("gateOpen");
			other.GetComponent<Collider>().transform.GetChild(1).GetComponent<Animation>().Play("GateOpen2");
		}
		if (other.GetComponent<Collider>().tag == "tar") {
			other.GetComponent<Collider> ().gameObject.SetActive (false);
			PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
		}
		// canStartDelivery is never reset here, so only the first loading point this vehicle enters
		// starts a delivery.
		if(other.GetComponent<Collider>().tag == "LoadingPoint" && canStartDelivery == true)
		{
			canStartDelivery = false;
			GetComponent<Rigidbody> ().isKinematic = true;
			parking = other.GetComponent<Collider> ().gameObject;
			// DELAY reads the parking field that was set just above.
			StartCoroutine ("DELAY");
		}
		if(other.GetComponent<Collider>().tag == "EndPoint")
		{
			GetComponent<Rigidbody> ().isKinematic = true;
			StartCoroutine ("GameOver");
		}
		if(other.GetComponent<Collider>().tag == "Hardle")
		{
			// A crash zeroes time and earnings before the result screen loads.
			PlayerPrefs.SetInt ("Time", 0);
			PlayerPrefs.SetInt ("Earning", 0);
			PlayerPrefs.SetString ("GameOver", "Crash");
			SceneManager.LoadScene ("Game Over");
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.GetComponent<Collider>().tag == "Gate")
		{
			other.GetComponent<Collider>().transform.GetChild(0).GetComponent<Animation>().Play("gateClose");
			other.GetComponent<Collider>().transform.GetChild(1).GetComponent<Animation>().Play("GateClose2");
		}
	}

	IEnumerator DELAY()
	{
		// After two seconds, it hides the loading point, counts it as a target as "tar" does,
		// plays the back gate and calls ActivateAnimal.
		yield return new WaitForSeconds (2f);
		parking.SetActive (false);
		PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
		backGate.transform.GetComponent<Animation> ().Play ("backGate");
		RCCCanvas.GetComponent<GUIManager1> ().ActivateAnimal ();
	}

	IEnumerator GameOver()
	{
		yield return new WaitForSeconds (3f);
		PlayerPrefs.SetInt ("Earning", 100);
		// Writes Time back unchanged, so the stored time is kept.
		PlayerPrefs.SetInt ("Time", PlayerPrefs.GetInt ("Time"));
		PlayerPrefs.SetString ("GameOver", "LevelComplete");
		Application.LoadLevel ("Game Over");
	}
}

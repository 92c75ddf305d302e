/*
 * Runs one level of the driving game. It picks the active vehicle from saved preferences and loads
 * the level's time and lives. Each frame it counts down the timer, turns HUD raycast clicks into
 * pause and camera-switch actions, and ends the level through the Game Over scene, passing results
 * there in the PlayerPrefs keys Earning, Time and GameOver. Start must run checkVehicles and
 * setLevelValues first, because gameCalculation reads Vehicle, driveScript, mytime and totalTime
 * every frame. Other scripts call its public methods to play vehicle sounds, take a life, brake at
 * stops and hand the camera to an animal.
 */
using UnityEngine;


public class HudCameraScript : MonoBehaviour {
	
	public Camera HudCamera;
	
	public GameObject pauseButton;
	public GameObject cameraButton;
	
	public GameObject timeBar;
	
	public GameObject lifesNumber;
	
	
	public GameObject levelStrip;
	
	public GameObject objectiveDialog;
	public GameObject objectiveText;
	
	public GameObject outsideView;
	public GameObject pauseMenu;
	
	public GameObject hudObj;
	/// <summary>
	/// Indexed by the saved Vehicle value minus one, so it needs an entry for each of the values 1
	/// to 3.
	/// </summary>
	public GameObject[] vehicles;
	[HideInInspector]
	public GameObject Vehicle;
	public GameObject OutSideCamera;
	/// <summary>
	/// switchCameraFunction uses indices 0 to 2, one interior camera per vehicle.
	/// </summary>
	public GameObject[] InSideCameras;
	
	public GameObject controls;
	public GameObject JoyStick;
	
	[HideInInspector]
	public GameObject CameraTarget;
	
	[HideInInspector]
	public GameObject CameraTarget1;
	
	[HideInInspector]
	public bool isPause;
	// The listener volume when paused, given back on resume so a muted game stays muted.
	float volumeBeforePause;
	[HideInInspector]
	public bool gameOver;
	[HideInInspector]
	public int cameraPosition;
	[HideInInspector]
	public bool startPosition;
	[HideInInspector]
	public bool endPosition;
	
	[HideInInspector]
	bool isSirenOn;
	
	[HideInInspector]
	public float mytime;
	[HideInInspector]
	public float timeBarValue;
	[HideInInspector]
	public float totalTime;
	[HideInInspector]
	public int lifes;
	[HideInInspector]
	public int earning;
	
	[HideInInspector]
	public float direction;
	
	[HideInInspector]
	public DriveScript driveScript;
	[HideInInspector]
	public SmoothFollowCSharp smoothFollowScript;
	public AudioClip sirenClip;
	public AudioClip breakClip;
	public AudioClip busStartClip;
	public AudioClip crashSoundClip;
	public AudioClip ParkingClip;
	
	RaycastHit hit;
	Ray myRay, ray;
	bool switchVehicle = true;
	public Touch touch;
	
	/// <summary>
	/// Lets consumeLife take only one life until its HUD pulse animation finishes and
	/// setConsumeLifeFlag opens it again.
	/// </summary>
	bool consumeLifeFlag;

	public bool change;

	public bool Animal;
						
	void Awake () {
	}	

	void Start () {
		
		// Order matters: checkVehicles sets Vehicle and driveScript, and setLevelValues sets
		// mytime, before totalTime copies it and before Update reaches gameCalculation.
		checkVehicles();
		
		// Resets the saved animal counter at the start of every level.
		PlayerPrefs.SetInt ("AnimalCount", 0);

		setLevelValues ();
		
		// totalTime keeps the level's full time as the denominator for timeBarValue; level 0, for
		// example, gives 90.
		totalTime = mytime;
		timeBarValue = 1f;
		
		consumeLifeFlag = true;
		
		change = true;
		
		
		
		
		
		smoothFollowScript = (SmoothFollowCSharp) OutSideCamera.GetComponent(typeof(SmoothFollowCSharp));
		
		objectiveText.transform.GetComponent<TextMesh>().text = " " + mytime + " Sec";
		
		levelStrip.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/LevelSelection/Levels Text/l" + PlayerPrefs.GetInt ("Level"), typeof(Sprite));
		
		
		// The level banner slides in to x 0 after a one-second delay, and a second tween sends it
		// back out to x −8 after two seconds.
		iTween.MoveTo(levelStrip , iTween.Hash("x" , 0f , "easeType" , iTween.EaseType.easeOutBack , "loopType" , 
		                                       iTween.LoopType.none , "time" , 1f , "delay" , 1f ));
		
		iTween.MoveTo(levelStrip , iTween.Hash("x" , -8f , "easeType" , iTween.EaseType.easeInBack , "loopType" , 
		                                       iTween.LoopType.none , "time" , 1f , "delay" , 2f ));
		
		
		// Starting at 1 makes the first switchCameraFunction call apply the default outside view
		// and leaves cameraPosition at 2.
		cameraPosition = 1;
	
		switchCameraFunction();
		startFunction();
	}
	// Update is called once per frame
	void Update () {

		// While Home, Escape or Menu is held on Android, the frame returns early, so the timer,
		// input and HUD do not update.
		if (Application.platform == RuntimePlatform.Android) {
			if(Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu)) {
				PlayerPrefs.SetInt ("unityad", 0);
			
				return ;
			}
		}

		gameCalculation();
		// beganTouch is reset every frame; an Ended touch is passed on only when its index matches
		// the last touch that began this frame.
		int beganTouch = 0;
		if(Input.touchCount > 0)
		{
			for(int i = 0; i< Input.touchCount; i++)
			{
				touch = Input.GetTouch(i);
				// Touches are tested against HUD colliders by casting from HudCamera; a touch
				// whose ray hits nothing is ignored.
				ray = HudCamera.ScreenPointToRay(touch.position);
				if(Physics.Raycast (ray , out hit)){
					
					if(touch.phase == TouchPhase.Began)
					{
						beganTouch = i;
						touchBegainFunctions(hit);
					}
					
					if(touch.phase == TouchPhase.Ended)
					{
						
						if(i == beganTouch)
							touchEndFunctions(hit);
					}
				}
			}
		}
		
		// A mouse release acts as a tap: if the cursor ray hits a HUD collider on the frame the
		// left button comes up, the hit is handled, unless the game is paused.
		myRay = HudCamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast (myRay , out hit) && Input.GetMouseButtonUp(0) )
		{
			if(!isPause){
				BtnFunctions(hit);
			}	
		}



		// The bar's X scale equals the remaining fraction, so it shrinks from 1 toward 0; the text
		// shows the seconds left, truncated to a whole number.
		timeBar.transform.localScale = new Vector3(timeBarValue , 1, 1);

		lifesNumber.transform.GetComponent<TextMesh>().text = string.Empty + (int)mytime;
		
		 
		
	}
	
	
	void touchBegainFunctions (RaycastHit mhit)
	{
			
	}
	void touchEndFunctions (RaycastHit mhit)
	{
	}
	
	
	/// <summary>
	/// Compares the hit collider's object with each HUD button; a hit on any other object does
	/// nothing.
	/// </summary>
	void BtnFunctions (RaycastHit mhit)
	{
		if(mhit.collider.gameObject == pauseButton.gameObject)
		{
			pauseFunction();
		}

		if(mhit.collider.gameObject == cameraButton.gameObject)
		{
			switchCameraFunction();
		}
		
	}

	public void gameCalculation()
	{

			// Time only runs while not paused; once gameOver is set, mytime keeps falling but
			// timeBarValue stays at its last value.
			if(!isPause){
				mytime = mytime - Time.deltaTime ;
		
				if(!gameOver){
					// With totalTime 90, mytime 45.02 and a 0.02 s frame, timeBarValue is 45 / 90
					// = 0.5.
					timeBarValue = (mytime - Time.deltaTime )/ totalTime;
				}
			}
		
		// Reaching the end before game over saves the current earning tier and the whole seconds
		// left, then loads the Game Over scene.
		if(endPosition && !gameOver)
		{
			PlayerPrefs.SetInt ("Earning" , earning);
			PlayerPrefs.SetInt ("Time" , (int)mytime);
			PlayerPrefs.SetString ("GameOver" , "LevelComplete");
			Application.LoadLevel ("Game Over");
		}
		
		// Running out of time and losing all lives both save zero earning and zero time with a
		// reason string, then load the same scene.
		if (timeBarValue <= 0f)
		{
			gameOver = true;
			PlayerPrefs.SetInt ("Earning" , 0);
			PlayerPrefs.SetInt ("Time" , 0);
			PlayerPrefs.SetString ("GameOver" , "TimeUp");

			
			Application.LoadLevel ("Game Over");
		}
		if (lifes <= 0)
		{
			gameOver = true;
			PlayerPrefs.SetInt ("Earning" , 0);
			PlayerPrefs.SetInt ("Time" , 0);
			PlayerPrefs.SetString ("GameOver" , "Crash");

			
			Application.LoadLevel ("Game Over");
		}
		
		
		// Tiers are checked in order and a later one wins at a shared edge, so 0.5 gives 120 and
		// 0.3 gives 90; above 0.9 earning keeps its previous value, which is 0 at start.
		if (timeBarValue <= .9f && timeBarValue >= .5f ){
			earning = 150;
		}
		
		if (timeBarValue <= .5f && timeBarValue >= .3f ){
			earning = 120;
		}
		
		if (timeBarValue <= .3f && timeBarValue >= .0f ){
			earning = 90;
		}
		
		
		// While racing, engine pitch rises by 0.01 per frame until it passes 2; when not racing,
		// it falls by 0.01 per frame toward 1.
		if (Vehicle.GetComponent<AudioSource>().pitch <= 2 && driveScript.raceOn ){
		Vehicle.GetComponent<AudioSource>().pitch += .01f;
		}
		
		if (Vehicle.GetComponent<AudioSource>().pitch > 1 && !driveScript.raceOn ){
		Vehicle.GetComponent<AudioSource>().pitch -= .01f;
		}
		
		
		
		
	}
	
	/// <summary>
	/// Flips isSirenOn on each call, so one button alternates between playSiren and stopSiren.
	/// </summary>
	void sirenButtonFunction ()
	{
		if(!isSirenOn )
		{
			playSiren();
			isSirenOn = true;	
		}
		else
		{
			stopSiren();
			isSirenOn = false;
		}
		
	}
	
	public void playSiren ()
	{
	}
	public void stopSiren ()
	{
	}
	
	/// <summary>
	/// The sound helpers play on the selected vehicle's AudioSource, so checkVehicles must have set
	/// Vehicle first; one-shot clips play over the engine sound that playBusSound starts.
	/// </summary>
	public void playCrashSound ()
	{
		Vehicle.GetComponent<AudioSource>().PlayOneShot(crashSoundClip);
	}
	public void playBusStart ()
	{
		Vehicle.GetComponent<AudioSource>().PlayOneShot(busStartClip);
	}
	
	public void playParkingSound()
	{
		Vehicle.GetComponent<AudioSource>().PlayOneShot(ParkingClip);
	}
	
	public void playBreakSound ()
	{
		Vehicle.GetComponent<AudioSource>().PlayOneShot(breakClip);
	}
	
	public void playBusSound ()
	{
		Vehicle.GetComponent<AudioSource>().Play();
	}
	
	public void stopBusSound ()
	{
		Vehicle.GetComponent<AudioSource>().Stop();
	}
	
	/// <summary>
	/// The four tweens pulse the lives text to 0.2, 0.1, 0.2 and 0.1, each lasting 0.3 s; the last
	/// ends at 1.2 s and calls setConsumeLifeFlag, so crashes inside that window cost no extra
	/// life.
	/// </summary>
	public void consumeLife()
	{
		if(consumeLifeFlag)
		{
			playCrashSound();
			lifes--;
			consumeLifeFlag = false;
			
			
			iTween.ScaleTo(lifesNumber , iTween.Hash("x" , 0.2f , "y" , 0.2f , "easeType" ,	iTween.EaseType.easeInBack , "loopType" , 
		                                                  		 iTween.LoopType.none , "time" , 0.3f ));

			iTween.ScaleTo(lifesNumber , iTween.Hash("x" , 0.1f , "y" , 0.1f , "easeType" ,	iTween.EaseType.easeInBack , "loopType" , 
		                                                   		iTween.LoopType.none , "time" , 0.3f ,"delay" , 0.3f ));

			iTween.ScaleTo(lifesNumber , iTween.Hash("x" , 0.2f , "y" , 0.2f , "easeType" ,	iTween.EaseType.easeInBack , "loopType" , 
		                                                   		iTween.LoopType.none , "time" , 0.3f ,"delay" , 0.6f ));

			iTween.ScaleTo(lifesNumber , iTween.Hash("x" , 0.1f , "y" , 0.1f , "easeType" ,	iTween.EaseType.easeInBack , "loopType" , 
		                                                   		iTween.LoopType.none , "time" , 0.3f ,"delay" , 0.9f , "oncomplete" , 
																"setConsumeLifeFlag" , "oncompletetarget" , this.gameObject));
												
														 
		}	 
	
	}
	
	public void setConsumeLifeFlag()
	{
		consumeLifeFlag = true;
	}
	
	/// <summary>
	/// Uses the same brake call that pauseFunction makes.
	/// </summary>
	public void BusStopFunction ()
	{
		driveScript.applyBreak();
	}
	
	void startFunction (){
		showObjectiveBar();
	}

	/// <summary>
	/// Mutes all audio through the global listener until resumeFunction. isPause stops the timer and
	/// HUD clicks, and the pause menu replaces the HUD.
	/// </summary>
	public void pauseFunction ()
	{
		volumeBeforePause = AudioListener.volume;
		AudioListener.volume = 0;
		isPause = true;
		driveScript.applyBreak();
		hudObj.SetActive(false);
		pauseMenu.SetActive(true);
	}
	
	/// <summary>
	/// Must follow pauseFunction, which saved the volume restored here; it also releases the brake
	/// and swaps the pause menu back for the HUD.
	/// </summary>
	public void resumeFunction ()
	{
		AudioListener.volume = volumeBeforePause;
		isPause = false;
		driveScript.releaseBreak();
		hudObj.SetActive(true);
		pauseMenu.SetActive(false);
	}
	
	public void showObjectiveBar()
	{
	    // The objective dialog slides in to x 0 after a one-second delay and back out to x −8
	    // after three seconds.
	    iTween.MoveTo(objectiveDialog , iTween.Hash("x" , 0f , "easeType" , iTween.EaseType.easeOutBack , "loopType" , 
		                                                   		iTween.LoopType.none , "time" , 1f , "delay" , 1f ));
		
		iTween.MoveTo(objectiveDialog , iTween.Hash("x" , -8f , "easeType" , iTween.EaseType.easeInBack , "loopType" , 
		                                                   		iTween.LoopType.none , "time" , 1f , "delay" , 3f ));
	}

	public void showObjectiveBar2()
	{
	}
	
	public void hideObjectiveBar()
	{
	    // Drops the dialog 5 units below its current height after a 1.5 s delay.
	    iTween.MoveTo(objectiveDialog , iTween.Hash("y" , objectiveDialog.transform.position.y - 5f , "easeType" , iTween.EaseType.easeInBack , 
		                                            "loopType" ,  iTween.LoopType.none , "time" , 1f , "delay" , 1.5f ));
	}

	/// <summary>
	/// The parent's child at index 1 must hold SmoothFollowCSharp; each call enables and targets
	/// that script's next animal, then swaps the driving controls for the joystick.
	/// </summary>
	public void ActivateAnimal()
	{
		transform.parent.GetChild(1).gameObject.GetComponent<SmoothFollowCSharp>().Animals ();
		controls.SetActive (false);
		JoyStick.SetActive (true);

	}

	/// <summary>
	/// Reverses only the control swap from ActivateAnimal.
	/// </summary>
	public void DeactivateAnimal()
	{
		controls.SetActive (true);
		JoyStick.SetActive (false);
	}
	
	/// <summary>
	/// Applies the preset named by cameraPosition to the follow camera and to the rotation of the
	/// object tagged CameraTarget, then advances the index. Presets 1 to 5 run in order: behind at
	/// 25° pitch, closer, one side at 80°, the other side at −80°, then level. When Animal is set,
	/// each preset uses its own Animal distance and height instead.
	/// </summary>
	public void switchCameraFunction ()
	{

	if(Animal) {
			CameraTarget = GameObject.FindWithTag("Animal");
		} 

		CameraTarget = GameObject.FindWithTag("CameraTarget");
		
		switch(cameraPosition)
		{
		case 1:

			CameraTarget.transform.localRotation = Quaternion.Euler(25f , 0f , 0f);

			
			smoothFollowScript.distance = 7;
			smoothFollowScript.height = 3;

			if(Animal){
				smoothFollowScript.distance = 3;
				smoothFollowScript.height = 2;
			}

			OutSideCamera.SetActive(true);
			
			
			outsideView.SetActive(true);
			
			InSideCameras[0].SetActive(false);
			InSideCameras[1].SetActive(false);
			InSideCameras[2].SetActive(false);
			cameraPosition++;
			
			break;
		case 2:
			
			smoothFollowScript.distance = 6;
			smoothFollowScript.height = 2;
			if(Animal){
				smoothFollowScript.distance = 4;
				smoothFollowScript.height = 2;
			}
			cameraPosition++;


			break;
		
			
		case 3:
			CameraTarget.transform.localRotation = Quaternion.Euler(0f , 80f , 0f);

			
			smoothFollowScript.distance = 7;
			smoothFollowScript.height = 2f;
			
			if(Animal){
				smoothFollowScript.distance = 3;
				smoothFollowScript.height = 2;
			}
			
			
			cameraPosition++;

			break;
			
			
		case 4:
			CameraTarget.transform.localRotation = Quaternion.Euler(0f , -80f , 0f);


			
			smoothFollowScript.distance = 7;
			smoothFollowScript.height = 2f;
			
			if(Animal){
				smoothFollowScript.distance = 3;
				smoothFollowScript.height = 2;
			}
			
			cameraPosition++;
			
			break;
			
		
		case 5:
			CameraTarget.transform.localRotation = Quaternion.Euler(0f , 0f , 0f);
			
			smoothFollowScript.distance = 3;
			smoothFollowScript.height = 4;

			if(Animal){
				smoothFollowScript.distance = 4;
				smoothFollowScript.height = 3;
			}

			cameraPosition = 1;
			
			break;
			
			
			
		// Hides the outside view and enables the interior camera for the saved Vehicle value,
		// mapping 1 to 3 onto indices 0 to 2.
		case 6:
			OutSideCamera.SetActive(false);

			
			outsideView.SetActive(false);
			
			
			
			if(PlayerPrefs.GetInt ("Vehicle") == 1)
			{
				InSideCameras[0].SetActive(true);
			}
			
			if(PlayerPrefs.GetInt ("Vehicle") == 2)
			{
				InSideCameras[1].SetActive(true);
			}

			if(PlayerPrefs.GetInt ("Vehicle") == 3)
			{
				InSideCameras[2].SetActive(true);
			}

			if (Animal){
				cameraPosition = 1;
				switchCameraFunction();
			}
			
			
			cameraPosition = 1;

			break;

		}
	
		
		
	}
	
	/// <summary>
	/// Saved Vehicle values 1, 2 and 3 select vehicles[0], [1] and [2]; any other value leaves
	/// Vehicle and driveScript unassigned.
	/// </summary>
	public void checkVehicles()
	{
		if(PlayerPrefs.GetInt ("Vehicle") == 1)
		{
			Vehicle = vehicles[0].gameObject;
			driveScript = Vehicle.GetComponent<DriveScript>();
		}
				
		if(PlayerPrefs.GetInt ("Vehicle") == 2)
		{
			Vehicle = vehicles[1].gameObject;
			driveScript = Vehicle.GetComponent<DriveScript>();
		}


		if(PlayerPrefs.GetInt ("Vehicle") == 3)
		{
			Vehicle = vehicles[2].gameObject;
			driveScript = Vehicle.GetComponent<DriveScript>();
		}

	}
	 
	/// <summary>
	/// Maps the saved Level to starting seconds and lives. Level 0 gets 90 s and 5 lives, 1 gets
	/// 200 s and 2, levels 2 to 10 get 300 s and 2, 11 to 15 get 350 s and 1, and 16 to 20 get 170
	/// s and 1. Any other value leaves both unchanged.
	/// </summary>
	void setLevelValues()
	{ 
		switch (PlayerPrefs.GetInt ("Level")) {

		case 0:
			mytime = 90;
			lifes = 5;


			break;
		case 1:

			mytime = 200f;
			
			lifes = 2;
			
			break;
			
		case 2:
			
			mytime = 300f;
			
			lifes = 2;
			
			
			break;
			
		case 3:
			
			mytime = 300f;
			
			lifes = 2;
			
			break;
			
		case 4:
			
			mytime = 300f;
			
			lifes = 2;
			
			break;
			
		case 5:
			
			mytime = 300f;
			
			lifes = 2;
			
			break;
			
		case 6:
			
			mytime = 300f;
			
			lifes = 2;
			
			break;
			
		case 7:
			
			mytime = 300f;
			
			lifes = 2;
			
			break;
			
		case 8:
			
			mytime = 300f;
			
			lifes = 2;
			
			break;
			
		case 9:
			
			mytime = 300f;
			
			lifes = 2;
			
			break;
			
		case 10:
			
			mytime = 300f;
			
			lifes = 2;
			
			break;
			
		case 11:
			
			mytime = 350f;
			
			lifes = 1;
			
			break;
			
		case 12:
			
			mytime = 350f;
			
			lifes = 1;
			
			break;
			
		case 13:
			
			mytime = 350f;
			
			lifes = 1;
			
			break;
			
		case 14:
			
			mytime = 350f;
			
			lifes = 1;
			
			break;
			
		case 15:
			
			mytime = 350f;
			
			lifes = 1;
			
			break;
			
		case 16:
			
			mytime = 170f;
			
			lifes = 1;
			
			break;
			
		case 17:
			
			mytime = 170f;
			
			lifes = 1;
			
			break;
			
		case 18:
			
			mytime = 170f;
			
			lifes = 1;
			
			break;
			
		case 19:
			
			mytime = 170f;
			
			lifes = 1;
			break;

		case 20 :
				mytime = 170f;
				
				lifes = 1;
				break;
		}
	
		
		
	}
	
}

/*
 * Runs one level of a game in which the player drives a vehicle through gates to loading points,
 * then steers goats by joystick into it, and ends on a game-over screen. The classes share state
 * mostly through PlayerPrefs keys. DriveScript advances "NextTarget" and FollowTarget reads it to
 * choose which marker to point at. GUIManager1 resets "AnimalCount" and AnimalController
 * increments it. GUIManager1 writes "GameOver", "Time" and "Earning", which GameOver reads in the
 * next scene to choose its panel and add up earnings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves one goat from joystick input each frame. When it touches a collider named "AnimalCollider"
/// it is attached to that object's parent, frozen and disabled, and counted toward TotalAnimals.
/// </summary>
public class AnimalController : MonoBehaviour
{
   
    public GameObject CNJoyStick;
    [HideInInspector]
    public CNJoystick CNJoyStickScript;
    /// <summary>
    /// 0 means walking speed and 1 means running speed; Delay sets it to 1 and releasing the stick
    /// to centre clears it.
    /// </summary>
    int running;
    public Vector3 centerOfMass;
    public int TotalAnimals;
    public GameObject RCCCanvas;
    void Start()
    {
        // The lookup is by component name, so CNJoyStick must carry a CNJoystick component;
        // otherwise the cast yields null and every Update throws.
        CNJoyStickScript = (CNJoystick)CNJoyStick.GetComponent("CNJoystick");
    }

    void Update()
    {
        // The centre of mass is written to the Rigidbody every frame, so Inspector edits take
        // effect while playing.
        gameObject.GetComponent<Rigidbody>().centerOfMass = centerOfMass;
     //   forward  backward

        if (CNJoyStickScript.yMovement > 0 && CNJoyStickScript.xMovement < 0.3 && CNJoyStickScript.xMovement >-0.3 )
        {
            // running stays 0 until Delay finishes, so the goat walks at 1 unit/s for the first 5
            // seconds of holding forward and then runs at 5 units/s.
            if(running==0)
            {
            transform.GetComponent<Animation>().Play("walk");
            this.transform.Translate(0, 0, 1 * Time.deltaTime);
            }
            else
            {
            this.transform.GetComponent<Animation>().Play("run");
            this.transform.Translate(0, 0, 5 * Time.deltaTime);
            }

            // This starts another Delay on every frame forward is held, so several can be pending
            // at once; the earliest to finish sets running, and releasing the stick stops all of
            // them by name.
            StartCoroutine("Delay");

        }
  
        // Moving backward always walks at 1 unit/s; there is no running state in reverse.
        if (CNJoyStickScript.yMovement < 0 && CNJoyStickScript.xMovement < 0.3 && CNJoyStickScript.xMovement >-0.3)
        {
            transform.GetComponent<Animation>().Play("walk");
            this.transform.Translate(0, 0, -1 * Time.deltaTime);
        }

        // Idling needs both axes to be exactly 0, so a stick resting slightly off centre neither
        // idles nor resets running.
        if (CNJoyStickScript.yMovement == 0 && CNJoyStickScript.xMovement == 0 )
        {
            transform.GetComponent<Animation>().Play("idle");
            this.transform.Translate(0, 0, 0);
            running = 0;
            StopCoroutine("Delay");
        }
     //   sides
      
        if (CNJoyStickScript.xMovement > 0.3)
        {
            // With xMovement exactly 0.3 or -0.3, neither this branch nor the forward and backward
            // branches fire, so the goat stands still. The turn is a fixed 1.5 degrees per frame,
            // not scaled by deltaTime: at 60 fps that is 90 degrees per second.
            transform.GetComponent<Animation>().Play("walk");
            this.transform.Rotate(0, 1.5f, 0);
            this.transform.Translate(0, 0, 1 * Time.deltaTime);
        }
        
      
        if (CNJoyStickScript.xMovement < -0.3)
        {
            transform.GetComponent<Animation>().Play("walk");
            this.transform.Rotate(0, -1.5f, 0);
            this.transform.Translate(0, 0, 1 * Time.deltaTime);
        }
          
    }

    /// <summary>
    /// Uses scaled time, so a paused game (timeScale 0) also pauses this countdown.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(5);
        running = 1;

    }
    void OnTriggerEnter(Collider other)
    {
        // Only a collider whose object is named exactly "AnimalCollider" counts; "AnimalCount"
        // starts at 0 because GUIManager1.Start resets it.
        if (other.GetComponent<Collider>().name == "AnimalCollider")
        {
            PlayerPrefs.SetInt("AnimalCount",PlayerPrefs.GetInt("AnimalCount")+1);
            Debug.Log(PlayerPrefs.GetInt("AnimalCount"));
            transform.Translate(0,0,0);
            CNJoyStickScript.yMovement = 0;
            // Parenting to the collider's parent makes the goat move with that object from now on.
            // Disabling this script stops joystick control of this goat, and making it kinematic
            // keeps physics from pushing it off.
            transform.parent = other.GetComponent<Collider>().transform.parent;
            gameObject.GetComponent<AnimalController>().enabled = false;
            gameObject.GetComponent<BoxCollider>().size = new Vector3(0.2f,0.5f, gameObject.GetComponent<BoxCollider>().size.z);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            
           // For example, with TotalAnimals 3, the first two goats take the branch below that
           // keeps goat controls on, and the third takes this one. It hides the receiving
           // collider, plays "BackGateUp" on the grandparent's first child, makes the
           // grandparent's Rigidbody dynamic again and switches the UI back to vehicle controls.
           if(TotalAnimals==PlayerPrefs.GetInt("AnimalCount"))
            {
                 
                transform.GetComponent<Animation>().Play("idle");
                other.GetComponent<Collider>().gameObject.SetActive(false);
                transform.parent.parent.GetChild(0).transform.GetComponent<Animation>().Play("BackGateUp");
                transform.parent.parent.GetComponent<Rigidbody>().isKinematic = false;
                RCCCanvas.GetComponent<GUIManager1>().DeactivateAnimal();
            }
           if(TotalAnimals!=PlayerPrefs.GetInt("AnimalCount"))
            {
                transform.GetComponent<Animation>().Play("idle");
                // ActivateAnimal is called again so the goat camera and joystick stay up for the
                // next goat.
                RCCCanvas.GetComponent<GUIManager1>().ActivateAnimal();
            }

        }
    }
}

/// <summary>
/// Drives the vehicle through wheel colliders. Entries 0 and 1 of wheels steer, entries 0 to 3
/// brake, and only 2 and 3 get motor torque. Entries 8 and 9 are turned to show steering, and 4 to
/// 7, 10 and 11 are spun from collider 2's rpm. A downward raycast detects loading and end points.
/// </summary>
public class DriveScript : MonoBehaviour
{
    /// <summary>
    /// Needs at least 12 entries, with a WheelCollider on entries 0 to 3.
    /// </summary>
    public Transform[] wheels;
    public float power;
    public float brake;
    public float steer;
    public float busSpeed;
    public bool raceOn;
    public float accelerator;
    public Vector3 centerOfMass;
    RaycastHit hit;
    Ray myRay;
    public GameObject backGate;
    public GameObject hudCameraObj;
    public HudCameraScript hudScript;
    public AudioClip ignition;
    public AudioClip idle;
    RuntimePlatform Platform;

    public float enginePower = 30;
    public float engineStart = 1;
    public float maxSteer = 25;
    public float divider = 10;
    GameObject gameplay;

    void Start()
    {

      
        
        GetComponent<AudioSource>().clip = ignition;
        GetComponent<AudioSource>().Play();
        // Plays the ignition clip now; Delay switches the source to the idle clip after 2.24
        // seconds.
        StartCoroutine("Delay");
        Platform = Application.platform;
 
        hudCameraObj = GameObject.Find("Hud Camera");
        // A scene object named "Hud Camera" must exist with a HudCameraScript, or later hudScript
        // calls throw.
        hudScript = (HudCameraScript)hudCameraObj.GetComponent("HudCameraScript");
    }
    void Update()
    {
        gameObject.GetComponent<Rigidbody>().centerOfMass = centerOfMass;
        Vector3 up = transform.TransformDirection(Vector3.up);
        // Casts along the vehicle's own down axis for up to 300 units, so a point is detected only
        // while its collider lies directly beneath the vehicle.
        if (Physics.Raycast(transform.position, -up, out hit, 300))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);
            if (hit.collider.gameObject.tag == "LoadingPoint")
            {
                // Advancing "NextTarget" makes FollowTarget point at the next marker.
                PlayerPrefs.SetInt("NextTarget", PlayerPrefs.GetInt("NextTarget") + 1);
                if (PlayerPrefs.GetInt("Vehicle") == 3)
                {
                    backGate.transform.GetComponent<Animation>().Play("Vehicle3GateDown");
                }
				if(PlayerPrefs.GetInt("Vehicle")==1 || PlayerPrefs.GetInt("Vehicle")==2)
				{
					backGate.transform.GetComponent<Animation>().Play("backGate");
				}
                // The vehicle is frozen while goats load. The loading point is then deactivated so
                // the raycast cannot hit it on the next frame and advance "NextTarget" again. The
                // second child of its parent is switched on.
                GetComponent<Rigidbody>().isKinematic = true;
                hit.collider.gameObject.SetActive(false);
                hit.collider.gameObject.transform.parent.GetChild(1).gameObject.SetActive(true);
                hudScript.ActivateAnimal();
                hudScript.Animal = true;
                hudScript.switchCameraFunction();
            }
            if (hit.collider.gameObject.tag == "EndPoint")
            {
                hit.collider.gameObject.SetActive(false);
                hudScript.endPosition = true;
                
            }
        }
        // For example, accelerator 1 with enginePower 30 and engineStart 1 gives 30 torque. In the
        // Windows editor the keyboard axes below overwrite power and steer, without engineStart.
        power = accelerator * enginePower * engineStart;

        if (Platform == RuntimePlatform.WindowsEditor)
        {
            power = Input.GetAxis("Vertical") * enginePower;
            steer = Input.GetAxis("Horizontal") * maxSteer;
            if (Input.GetKey("space"))
            {
                applyBreak();
            }
            else
            {
                releaseBreak();
            }
        }
        GetCollider(0).steerAngle = steer;
        GetCollider(1).steerAngle = steer;
        getWheel(8).transform.localRotation = Quaternion.Euler(0, steer, 0);
        getWheel(9).transform.localRotation = Quaternion.Euler(0, steer, 0);

        // While braking, drive torque on the two powered wheels is zeroed so it does not fight the
        // brakes.
        if (brake > 0)
        {
            GetCollider(0).brakeTorque = brake;
            GetCollider(1).brakeTorque = brake;
            GetCollider(2).brakeTorque = brake;
            GetCollider(3).brakeTorque = brake;
            GetCollider(2).motorTorque = 0;
            GetCollider(3).motorTorque = 0;

        }
        else
        {
            GetCollider(0).brakeTorque = 0;
            GetCollider(1).brakeTorque = 0;
            GetCollider(2).brakeTorque = 0;
            GetCollider(3).brakeTorque = 0;
            GetCollider(2).motorTorque = power ;
            GetCollider(3).motorTorque = power;
        }
        // busSpeed holds wheel rpm, not a road speed.
        busSpeed = GetCollider(2).rpm;
        // rpm times 6 converts revolutions per minute to degrees per second (360 / 60). For
        // example, 100 rpm spins each visual wheel 600 degrees per second.
        getWheel(4).transform.Rotate(GetCollider(2).rpm * (6) * Time.deltaTime, 0, 0);
        getWheel(5).transform.Rotate(GetCollider(2).rpm * (6) * Time.deltaTime, 0, 0);
        getWheel(6).transform.Rotate(GetCollider(2).rpm * (6) * Time.deltaTime, 0, 0);
        getWheel(7).transform.Rotate(GetCollider(2).rpm * (6) * Time.deltaTime, 0, 0);
        getWheel(10).transform.Rotate(GetCollider(2).rpm * (6) * Time.deltaTime, 0, 0);
        getWheel(11).transform.Rotate(GetCollider(2).rpm * (6) * Time.deltaTime, 0, 0);

    }
    public void applyBreak()
    {

        // Brake torque scales with mass: a 2000 kg body gets 100.
        brake = GetComponent<Rigidbody>().mass * 0.05f;
    }

    public void releaseBreak()
    {
        brake = 0;
    }
    void OnCollisionEnter(Collision collision)
    {
        
        // Touching an object tagged "Hardle" sets the HUD's lives to 0.
        if (collision.gameObject.tag == "Hardle")
        {
            hudScript.lifes = 0;
        }
        
    }
    void OnTriggerEnter(Collider other)
    {
       
        // Gate objects need two animated children: index 0 and index 1 open here and close in
        // OnTriggerExit.
        if (other.GetComponent<Collider>().tag == "Gate")
        {
            other.GetComponent<Collider>().transform.GetChild(0).GetComponent<Animation>().Play("gateOpen");
            other.GetComponent<Collider>().transform.GetChild(1).GetComponent<Animation>().Play("GateOpen2");
        }
       
        // Each "tar" trigger is hidden and counts once, advancing "NextTarget" like a loading
        // point does.
        if (other.GetComponent<Collider>().tag == "tar")
        {
            other.GetComponent<Collider>().gameObject.SetActive(false);
         
            PlayerPrefs.SetInt("NextTarget", PlayerPrefs.GetInt("NextTarget") + 1);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Gate")
        {
            other.GetComponent<Collider>().transform.GetChild(0).GetComponent<Animation>().Play("gateClose");
            other.GetComponent<Collider>().transform.GetChild(1).GetComponent<Animation>().Play("GateClose2"); 
        }
    }
    GameObject getWheel(int n)
    {
        return wheels[n].gameObject;
    }

    WheelCollider GetCollider(int n)
    {
        return (WheelCollider)wheels[n].transform.gameObject.GetComponent("WheelCollider");
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2.24f);
        GetComponent<AudioSource>().clip = idle;
        GetComponent<AudioSource>().Play();
    }
}

/// <summary>
/// Turns this object each frame toward the marker chosen by "NextTarget"; Start resets that key to
/// 0 for the level.
/// </summary>
public class FollowTarget : MonoBehaviour
{
    public Transform target;
    public Transform[] Targets;
    public GameObject tempObj;
    [HideInInspector]
    public int next;
    public float distance = 6.0f;
    public float height = 1.5f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    // Use this for initialization
    void Start()
    {

        PlayerPrefs.SetInt("NextTarget", 0);
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // The index comes straight from PlayerPrefs, so Targets needs an entry for every value
        // DriveScript can reach.
        tempObj = Nexttarget(PlayerPrefs.GetInt("NextTarget"));
        target = tempObj.transform;
        if (!target)
        {
            return;
        }
        float wantedRotationAngle = target.eulerAngles.y;

        float currentRotationAngle = transform.eulerAngles.y;

        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        transform.Rotate(new Vector3(0, currentRotationAngle, 0));
        // LookAt sets the whole orientation, so the object ends each frame facing the target.
        transform.LookAt(target);
    }
    GameObject Nexttarget(int n)
    {
        // Each marker is switched on when it becomes current.
        Targets[n].gameObject.SetActive(true);
        return Targets[n].gameObject;
    }
}

/// <summary>
/// Runs the level HUD: it activates the vehicle chosen by "Vehicle", counts the level timer down,
/// handles pause, skip and restart, and switches between vehicle buttons and the goat joystick.
/// </summary>
public class GUIManager1 : MonoBehaviour
{
    public GameObject pauseDialog;
    public GameObject skipDialog;
    public Text time;
    float levelTime;
    
    public GameObject[]cars;
    GameObject PlayerCar;
    public GameObject joyStick;
    public Button[] controls;
    public GameObject outsideCam;
    public GameObject goatCam;
    void Awake()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);
    }
    void Start()
    {
        AddControllerScript.hudScriptAdd();
        PlayerPrefs.SetInt("AnimalCount", 0);
        setTime();
        // "Vehicle" values 1, 2 and 3 map to cars[0] to cars[2]; any other value leaves PlayerCar
        // null, and the tilt setting below throws.
        if(PlayerPrefs.GetInt("Vehicle")==1)
        {
            cars[0].SetActive(true);
            PlayerCar = cars[0];
        }
        if(PlayerPrefs.GetInt("Vehicle")==2)
        {
            cars[1].SetActive(true);
            PlayerCar = cars[1];
        }
        if (PlayerPrefs.GetInt("Vehicle") == 3)
        {
            cars[2].SetActive(true);
            PlayerCar = cars[2];
        }
        if (PlayerPrefs.GetInt("Tilt") == 1)
        {
            PlayerCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
        }
        else
        {
            PlayerCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        }
    }
    void Update()
    {
        // The timer is stored truncated to whole seconds, so GameOver can show what was left. For
        // example, 200 minus 12.7 seconds gives 187.3, written as 187.
        levelTime -= Time.deltaTime;
        PlayerPrefs.SetInt("Time", (int)levelTime);
        time.GetComponent<Text>().text = "" + (int)levelTime;
        // When time runs out, the round ends as "TimeUp" with no earnings.
        if(levelTime<=0)
        {
            PlayerPrefs.SetInt("Time", 0);
            PlayerPrefs.SetInt("Earning", 0);
            PlayerPrefs.SetString("GameOver", "TimeUp");
            SceneManager.LoadScene("Game Over");
        }
    }
    public void pauseBtn()
    {
        AddControllerScript.ShowChartBoost();
        pauseDialog.SetActive(true);
        // A timeScale of 0 makes deltaTime 0, which stops the timer and all movement while the
        // pause dialog is open.
        Time.timeScale = 0;

    }
    public void MenuBtn()
    {
        
        SceneManager.LoadScene("Main Menu");
        // LoadScene finishes on the next frame, so restoring timeScale after the call still
        // applies before the menu runs.
        Time.timeScale = 1;

    }
    public void restartBtn()
    {
         
        // wait uses scaled time, so timeScale must be back to 1 or the two-second delay would
        // never end; it is set right after the start, within the same frame.
        StartCoroutine("wait");
        Time.timeScale = 1;
    }
    public void Resume()
    {
        pauseDialog.SetActive(false);
        Time.timeScale = 1;
    }
    public void skipBtn()
    {
        skipDialog.SetActive(true);
    }
    public void watchNowBtn()
    {
        AddControllerScript.ShowChartBoost();
       
        PlayerPrefs.SetString("GameOver","Skip");
        SceneManager.LoadScene("Game Over");
    }

    public void LaterBtn()
    {
        skipDialog.SetActive(false);
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        // Reloads the current level by its scene-name pattern "Level" plus the level number.
        AddControllerScript.LoadLevelAds("Level" + PlayerPrefs.GetInt("Level"));
        StopCoroutine("wait");
    }
    public void ActivateAnimal()
    {
        goatCam.SetActive(true);
        outsideCam.SetActive(false); 
        // controls needs at least four entries; these are hidden and disabled while the goat
        // joystick is shown.
        for (int i= 0 ; i<4 ; i++ )
        {
            controls[i].GetComponent<Image>().enabled = false;
            controls[i].GetComponent<Button>().enabled = false;
        }
        joyStick.SetActive(true);
        goatCam.GetComponent<SmoothFollowCSharp>().Animals();
    }
    public void DeactivateAnimal()
    {
        
        for (int i = 0; i < 4; i++)
        {
            controls[i].GetComponent<Image>().enabled = true;
            controls[i].GetComponent<Button>().enabled = true;
        }
        joyStick.SetActive(false);
        goatCam.SetActive(false);
        outsideCam.SetActive(true);

    }
    public void setTime()
    {
        // Covers levels 0 to 10; any other level leaves levelTime at 0, so the first Update ends
        // the round as "TimeUp".
        switch(PlayerPrefs.GetInt("Level"))
        {
            case 0:
                levelTime = 1000;
                break;
            case 1:
                levelTime = 200;
                break;
            case 2:
                levelTime = 200;
                break;
            case 3:
                levelTime = 250;
                break;
            case 4:
                levelTime = 250;
                break; 
            case 5:
                levelTime = 250;
                break; 
            case 6:
                levelTime = 300;
                break;
            case 7:
                levelTime = 350;
                break;
            case 8:
                levelTime = 400;
                break;
            case 9:
                levelTime = 400;
                break;
            case 10:
                levelTime = 400;
                break;
        }
    }
}

/// <summary>
/// Shows the end-of-round panel chosen by the "GameOver" reason. On "LevelComplete" it unlocks the
/// next level and may offer a rating prompt. It always adds this round's "Earning" to
/// "TotalEarning".
/// </summary>
public class GameOver : MonoBehaviour
{
    public GameObject crash;
    public GameObject timeUp;
    public GameObject levelComplete;
    public GameObject skipDialog;
    public GameObject restartButton;
    public GameObject mainMenuButton;
    public GameObject nextButton;
    public GameObject loading;
    public Text earningTxt;
    public Text timeTxt;
    public GameObject Enjoyingdialog;
    public GameObject rateUsDialog;
    public int totalEarning;
    RaycastHit hit;
    Ray myRay;

    void Awake()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);
    }
    void Start()
    {
      
        AddControllerScript.GameOverAds();
        if (PlayerPrefs.GetString("GameOver") == "Skip")
        {
            skipDialog.SetActive(true);
            timeTxt.enabled = false;
            earningTxt.enabled = false;
            nextButton.SetActive(true);
        }
        if (PlayerPrefs.GetString("GameOver") == "TimeUp")
        {
            timeUp.SetActive(true);
        }
         if(PlayerPrefs.GetString("GameOver") == "Crash")
        {
            crash.SetActive(true);
        }
         if (PlayerPrefs.GetString("GameOver") == "LevelComplete")
         {
             // Unlocks the level after the one played unless it is already unlocked, so replaying
             // an older level unlocks nothing.
             if (PlayerPrefs.GetInt("UnlockedLevel") <= PlayerPrefs.GetInt("Level"))
             {
                 PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("Level") + 1);
             }
             
            // The prompt appears on levels 0, 3, 6 and 9 until "RateUs" is set to 1.
            if(PlayerPrefs.GetInt("RateUs")==0 && PlayerPrefs.GetInt("Level") % 3 == 0)
             {
                 Enjoyingdialog.SetActive(true);
             }
             // Levels below 11 show the next button, but level 10 hides it again in the check
             // below, which makes 10 the final level.
             if (PlayerPrefs.GetInt("Level") < 11)
             {
                 levelComplete.SetActive(true);
                 nextButton.SetActive(true);
             }
             if (PlayerPrefs.GetInt("Level") == 10)
             {
                 levelComplete.SetActive(true);
                 nextButton.SetActive(false);
             }
        }
        // This runs each time the scene starts, so every visit adds "Earning" to the total once.
        totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
        PlayerPrefs.SetInt("TotalEarning", totalEarning);
        timeTxt.text = " " + PlayerPrefs.GetInt("Time") + " Sec";
        earningTxt.text = " $ " + PlayerPrefs.GetInt("Earning");
    }
    void loadLevel()
    {
        AddControllerScript.LoadLevelAds("Level" + PlayerPrefs.GetInt("Level"));
    }
    public void MenuButton()
    {
        Time.timeScale = 1;
         loading.SetActive(true);
        Application.LoadLevel("Main Menu");

    }
    public void NextButton()
    {
        Time.timeScale = 1;
        loading.SetActive(true);
        // Level is increased before the delayed load, so loadLevel loads the following level;
        // RestartButton reloads the same one.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        StartCoroutine("wait");
    }

    public void RestartButton()
    {
        Time.timeScale = 1;
        loading.SetActive(true);
         StartCoroutine("wait");
    }
    public void enjoyYesBtn()
    {
        Enjoyingdialog.SetActive(false);
        rateUsDialog.SetActive(true);
    }
    public void enjoyNoBtn()
    {
        Enjoyingdialog.SetActive(false);
    }
    public void rateYesBtn()
    {
        // Setting "RateUs" stops the prompt from appearing again before the store page is opened.
        PlayerPrefs.SetInt("RateUs", 1);
        Application.OpenURL("market://details?id=com.melnetec.GoatSim");
        rateUsDialog.SetActive(false);
    }
    public void rateNoBtn()
    {
        rateUsDialog.SetActive(false);
    }
    IEnumerator wait()
    {
        // Scaled time: the buttons reset timeScale to 1 first so this delay can finish.
        yield return new WaitForSeconds(2);
        loadLevel();
        StopCoroutine("wait");
    }
}

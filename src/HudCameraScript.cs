/*
 * Drives a taxi level. Awake applies quality from "Settings", shows the vehicle stored in
 * "Vehicle" and sets audio from "Music". Start resets the run's "Earning" and "Passenger" and
 * loads the time limit and fare count for "Level". Each frame gameCalculation counts down
 * levelTime, and passengerTime while startposition is set, and ends the level by writing the
 * outcome into "GameOver" and loading the "Game Over" scene. Other scripts report progress through
 * passengerPickFunction and passengerDroped, and passengerLost runs when passengerTime reaches
 * zero.
 */
using UnityEngine;
using System.Collections;
using CnControls;
using UnityEngine.UI;
/**********Scene Management******/
using UnityEngine.SceneManagement;

public class HudCameraScript : MonoBehaviour
{

    public Text timeText;
    public Text passengerTimeText;
    public GameObject passengerImage;
    public Text earningText;
    public GameObject passengerMissed;
    public GameObject pauseMenu;

    public GameObject Vehicle;
    public GameObject[] Vehicles;

    /// <summary>
    /// Set per level in setLevelValues; case 0 leaves it unchanged. The level ends once
    /// numberOfPassengers reaches it.
    /// </summary>
    float totalPassengers;
    /// <summary>
    /// setArrayOfUnreachedPassengers casts a Passenger component from each entry, so every entry
    /// needs one.
    /// </summary>
    public Transform[] passengersArray;
    /*********** Scripts Variables***************/

    [HideInInspector]
    public bool insideCamera = true;
    [HideInInspector]
    public bool isPause, gameOver,startposition,endPosition;
    [HideInInspector]
    public float levelTime,passengerTime;
    [HideInInspector]
    public int lifes;
    [HideInInspector]
    public float direction;

    /// <summary>
    /// Static, so one value is shared across instances and survives scene loads; Start sets it to 0
    /// for each level.
    /// </summary>
    static int passengerDroppped;
    /// <summary>
    /// Counts fares ended either way, delivered or lost, while passengerDroppped counts only
    /// delivered ones.
    /// </summary>
    int numberOfPassengers;

    RaycastHit hit;
    Ray myRay;
    RCC_Settings rccSettings;

    Ray ray;
    public GameObject dollarSign;

    public GameObject map;

    public GameObject loading;

    /// <summary>
    /// Set once passengerTime falls below 10; passengerDroped and passengerLost clear it.
    /// </summary>
    bool isTimeWarning;
    void Awake()
    {
        
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Settings 0, 1 and 2 map to quality levels 2, 3 and 4; any other value keeps the current
        // quality level.
        if (PlayerPrefs.GetInt("Settings") == 0)
        {
            QualitySettings.SetQualityLevel(2);
        }
        if (PlayerPrefs.GetInt("Settings") == 1)
        {
            QualitySettings.SetQualityLevel(3);

        }
        if (PlayerPrefs.GetInt("Settings") == 2)
        {
            QualitySettings.SetQualityLevel(4);
        }

        rccSettings = new RCC_Settings();

        // The first three are hidden, then the vehicle picked on the selection screen (1 to 4) is
        // shown and set as Vehicle; any other "Vehicle" value leaves it unset.
        Vehicles[0].SetActive(false); Vehicles[1].SetActive(false);	Vehicles[2].SetActive(false);
        if (PlayerPrefs.GetInt("Vehicle") == 1)
        {
            Vehicles[0].SetActive(true);
            Vehicle = Vehicles[0];
        }
        if (PlayerPrefs.GetInt("Vehicle") == 2)
        {
            Vehicles[1].SetActive(true);
            Vehicle = Vehicles[1];
        }
        if (PlayerPrefs.GetInt("Vehicle") == 3)
        {
            Vehicles[2].SetActive(true);
            Vehicle = Vehicles[2];
        }
        if (PlayerPrefs.GetInt("Vehicle") == 4)
        {
            Vehicles[3].SetActive(true);
            Vehicle = Vehicles[3];
        }
        // Music 1 mutes and 0 plays; any other value leaves the volume unchanged.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            AudioListener.volume = 1;
        }
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            AudioListener.volume = 0;
        }
    }

    // Use this for initialization
    void Start()
    {
        Instantiate(map);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Time.timeScale = 1;
        passengerDroppped = 0;
        setLevelValues();
        earningText.text = " $ " + PlayerPrefs.GetInt("Earning") + " ";
        GoogleAnalytics.instance.LogScreen("Game Play");

    }
    // Update is called once per frame
    void Update()
    {
        gameCalculation();
    }
    public void gameCalculation() 
    {
        // While paused only the timers stop; the end checks below still run every frame.
        if (!isPause)
        {
            levelTime -= Time.deltaTime;
            // The cast truncates toward zero, so 12.7 shows 12 and -0.5 shows 0.
            timeText.text = " " + (int)levelTime + " sec";           
               
               if (startposition)
               {
                   passengerTime -= Time.deltaTime;
                   passengerTimeText.text = " " + ((int)passengerTime) + " sec";

               }
        }
        // When every fare of the level has ended, a run with all fares delivered completes after a
        // three-second wait, and any loss sends "GameOver" at once. For example, 3 needed with 3
        // ended and 2 dropped gives game over.
        if (numberOfPassengers == totalPassengers)
        {
            if (numberOfPassengers == passengerDroppped)
            {

                StartCoroutine("waitFun");
            }
            else
            {
                PlayerPrefs.SetString("GameOver", "GameOver");
                SceneManager.LoadScene("Game Over");
            }
        }
        // When time runs out, a level with at least one fare dropped is marked as complete; with
        // none dropped it is time up.
        if (levelTime < 0)
        {
            if (passengerDroppped >= 1)
            {
                PlayerPrefs.SetString("GameOver", "LevelComplete");
                PlayerPrefs.SetInt("Passenger", passengerDroppped);
            }
            else
            {
                PlayerPrefs.SetString("GameOver", "TimeUp");
            }
            Application.LoadLevel("Game Over");
        }
        // passengerTime only counts down while startposition is set. passengerLost clears that
        // flag and refills the timer, so this fires once per lost fare while level time remains.
        if (passengerTime <= 0)
        {
            passengerLost();
        }
        if (passengerTime < 10 && !isTimeWarning)
        {
            isTimeWarning = true;
        }
    }
    /// <summary>
    /// Hides every other passenger, turns on this one's PassengerEnd children as drop points and
    /// shows the passenger icon. It flags every rider under child index 1, so that child must exist
    /// and each of its children needs PassengerEnterAI.
    /// </summary>
    public void passengerPickFunction(Transform passenger)
    {
        setArrayFalseExcept(passenger);
        setDestinationTrue(passenger);
        pickPassengers(passenger.transform.GetChild(1));
        passengerImage.SetActive(true);
    }
    public void pickPassengers(Transform Obj)
    {
        for (int i = 0; i < Obj.transform.childCount; i++)
        {
            Obj.transform.GetChild(i).transform.GetComponent<PassengerEnterAI>().isBusArrive = true;
        }
    }
    /// <summary>
    /// Restores unreached passengers after setArrayFalseExcept hid them; reached ones stay hidden.
    /// </summary>
    public void setArrayOfUnreachedPassengers()
    {
        for (int i = 0; i < passengersArray.Length; i++)
        {
            Passenger passengerObj = (Passenger)passengersArray[i].GetComponent("Passenger");
            if (passengerObj.isReached == true)
            {
                passengersArray[i].gameObject.SetActive(false);
            }
            else
            {
                passengersArray[i].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so a pause during these three seconds stretches the wait.
    /// </summary>
    IEnumerator waitFun()
    {
        yield return new WaitForSeconds(3);
        PlayerPrefs.SetInt("Passenger", passengerDroppped);
        PlayerPrefs.SetString("GameOver", "LevelComplete");
        Application.LoadLevel("Game Over");
        StopCoroutine("waitFun");
    }
    public void setArrayFalseExcept(Transform Obj)
    {
        for (int i = 0; i < passengersArray.Length; i++)
        {
            if (passengersArray[i] != Obj)
            {
                Debug.Log("Current Passenger is = " + passengersArray[i].gameObject.name);
                passengersArray[i].gameObject.SetActive(false);
            }
        }
    }
    public void setDestinationTrue(Transform Obj)
    {
        Debug.Log("Number of Childes = " +Obj.transform.childCount);
        for (int i = 0; i < Obj.transform.childCount; i++)
        {
            if (Obj.GetChild(i).tag == "PassengerEnd")
            {                
                Obj.GetChild(i).gameObject.SetActive(true);
            }
        }
    }
    #region Passenger Functions
    //Function to Handle Passenger Drop
    public void passengerDroped()
    {
        PlayerPrefs.SetInt("Earning", PlayerPrefs.GetInt("Earning") + 100);
        numberOfPassengers++;
        dollarSign.GetComponent<Animation>().Play("Dolllar");
        Invoke("DollarSignScale", 2);
        PlayerPrefs.SetInt("Passenger", passengerDroppped + 1);
        earningText.text = " $ " + PlayerPrefs.GetInt("Earning") + " ";
        // The fare timer refills to the smaller of 80 and the time left. For example, 150 s left
        // gives 80 and 45 s left gives 45, so a fare never outlasts the level.
        if(levelTime > 80)
        {
            passengerTime = 80;
        }
        else
        {
            passengerTime = levelTime;
        }
        isTimeWarning = false;
        passengerDroppped++;
    }
    //Function to Handle Passenger Lost
    public void passengerLost()
    {
        passengerMissed.SetActive(true);
        // Adds 1 to each scale axis over 1.2 s; WaitforLost hides the object 1.25 s after the
        // call.
        iTween.ScaleAdd(passengerMissed, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "easeType", iTween.EaseType.easeInOutElastic, "loopType", iTween.LoopType.none, "time", 1.2f));
        isTimeWarning = false;
        startposition = false;
        if (levelTime > 80)
        {
            passengerTime = 80;
        }
        else
        {
            passengerTime = levelTime;
        }        
        numberOfPassengers++;
        passengerImage.SetActive(false);
        Vehicle.GetComponent<RayCastScript>().passengerScript.isReached = true;
        setArrayOfUnreachedPassengers();
        Invoke("WaitforLost", 1.25f);
       }
    #endregion
    //Function to Handle Game Pause and Resume
    #region Pause/Resume
    public void pauseFunction()
    {
        isPause = true;
        AudioListener.volume = 0;
        // A tiny non-zero scale slows Time.deltaTime-based motion almost to a halt, while the
        // timers stop outright through isPause.
        Time.timeScale = 0.0001f;
        pauseMenu.SetActive(true);
    }
    public void resumeFunction()
    {
        // Any Music value other than 1 restores full volume.
        AudioListener.volume = PlayerPrefs.GetInt("Music") == 1 ? 0 : 1;
        Time.timeScale = 1f;
        isPause = false;
        pauseMenu.SetActive(false);
    }
    #endregion
    //Function to set level time and No. of passengers and max no. of passengers
    void setLevelValues()
    {
        PlayerPrefs.SetInt("Earning", 0);
        PlayerPrefs.SetInt("Passenger", 0);

        numberOfPassengers = 0;
        passengerTime = 80;
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 0:
                levelTime = 200;
                lifes = 10;
                break;
            case 1:
                levelTime = 200;
                lifes = 5;
                totalPassengers = 1f;
                break;
            case 2:
                levelTime = 200;
                lifes = 5;
                totalPassengers = 1f;
                break;
            case 3:
                levelTime = 200;
                lifes = 5;
                totalPassengers = 1f;
                break;
            case 4:
                levelTime = 200;
                lifes = 5;
                totalPassengers = 2f;
                break;
            case 5:
                levelTime = 270;
                lifes = 4;
                totalPassengers = 2f;
                break;
            case 6:
                levelTime = 240;
                lifes = 4;
                totalPassengers = 3f;
                break;
            case 7:
                levelTime = 220;
                lifes = 4;
                totalPassengers = 3f;
                break;
            case 8:
                levelTime = 250;
                lifes = 4;
                totalPassengers = 3f;
                break;
            case 9:
                levelTime = 320;
                lifes = 3;
                totalPassengers = 3f;
                break;
            case 10:
                levelTime = 340;
                lifes = 3;
                totalPassengers = 3f;
                break;
            case 11:
                levelTime = 360;
                lifes = 3;
                totalPassengers = 3f;
                break;
            case 12:
                levelTime = 360;
                lifes = 3;
                totalPassengers = 3f;
                break;
            case 13:
                levelTime = 370;
                lifes = 2;
                totalPassengers = 3f;
                break;
            case 14:
                levelTime = 390;
                lifes = 2;
                totalPassengers = 3f;
                break;
            case 15:
                levelTime = 400;
                lifes = 2;
                totalPassengers = 3f;
                break;
            case 16:
                levelTime = 480;
                lifes = 1;
                totalPassengers = 3f;
                break;
            case 17:
                levelTime = 500;
                lifes = 1;
                totalPassengers = 3f;
                break;
            case 18:
                levelTime = 520;
                lifes = 1;
                totalPassengers = 3f;
                break;
            case 19:
                levelTime = 530;
                lifes = 1;
                totalPassengers = 3f;
                break;
            case 20:
                levelTime = 550;
                lifes = 1;
                totalPassengers = 3f;
                break;
        }
    }
    //Function to go back to Previous Scene on Menu
    public void MainMenuFun()
    {
        SceneManager.LoadScene("Main Menu");
    }
    public void RestartFun()
    {
        // timeScale is reset first because a pause may have left it at 0.0001, and WaitForSeconds
        // in waitforRestart runs on scaled time.
        Time.timeScale = 1;
        Instantiate(loading);
        if (PlayerPrefs.GetInt("Purchasing") == 1)
        {
            SceneManager.LoadScene("Level" + PlayerPrefs.GetInt("Level"));
        }
        else
        {
            StartCoroutine(waitforRestart());
        }
    }
    void WaitforLost()
    {
        passengerMissed.SetActive(false);
    }
    IEnumerator waitforRestart()
    {
        yield return new WaitForSeconds(2);
        AdmobAd.Instance().ShowInterstitialAd();
        SceneManager.LoadScene("Level" + PlayerPrefs.GetInt("Level"));
        AdsHandler.Instance.LoadAd();
        StopCoroutine("wait");
    }
    /// <summary>
    /// Invoked two seconds after a drop to play the follow-up clip.
    /// </summary>
    void DollarSignScale()
    {
        dollarSign.GetComponent<Animation>().Play("Dollar1");
    }
}

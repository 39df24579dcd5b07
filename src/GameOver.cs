/*
 * Shows the result screen after a level, chosen from the outcome string in PlayerPrefs "GameOver":
 * "TimeUp", "GameOver" or "LevelComplete". It adds the run's "Earning" to "TotalEarning" and
 * offers restart, next level and main menu. On a completed level it also raises "UnlockedLevel"
 * when the level just played was the highest unlocked. Restart and next load the scene named
 * "Level" plus the number at once when "Purchasing" is 1. Otherwise they wait two seconds and show
 * an interstitial before loading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/*****Load Next Level Scene  *********/
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {

    public GameObject gameOver;
    public GameObject timeUp;
    public GameObject levelComplete;

    public GameObject nextButton;
    public GameObject loading;

    public Text earningTxt;
    public Text passengerText;

    int totalEarning;
    void Awake()
    {
        // The argument passed to LoadInterstitialAd depends only on whether Purchasing is 1.
        if (PlayerPrefs.GetInt("Purchasing") == 1)
        {
            AdmobAd.Instance().LoadInterstitialAd(false);
        }
        else
        {
            AdmobAd.Instance().LoadInterstitialAd(true);
        }
    }
    void Start () 
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (PlayerPrefs.GetString("GameOver") == "TimeUp")
        {
            timeUp.SetActive(true);
            nextButton.SetActive(false);           
            GoogleAnalytics.instance.LogScreen("Time Up = " +PlayerPrefs.GetInt("Level"));
        }

        if (PlayerPrefs.GetString("GameOver") == "GameOver")
        {
            gameOver.SetActive(true);
            nextButton.SetActive(false);
            GoogleAnalytics.instance.LogScreen("Game Over = " +PlayerPrefs.GetInt("Level"));

        }
        if (PlayerPrefs.GetString("GameOver") == "LevelComplete")
        {
            // Unlocks one more level only when the frontier level is completed. For example,
            // UnlockedLevel 5 and Level 5 gives 6, while completing Level 3 leaves it at 5.
            if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);

            }
            // Level 20 is the last, so the next button is hidden there.
            if (PlayerPrefs.GetInt("Level") < 20)
            {
                levelComplete.SetActive(true);
                nextButton.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Level") == 20)
            {
                levelComplete.SetActive(true);
                nextButton.SetActive(false);
            }
            
        }
        // Runs for every outcome, so earnings from a failed or timed-out run are added too.
        totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
        PlayerPrefs.SetInt("TotalEarning", totalEarning);
        passengerText.text = " " + PlayerPrefs.GetInt("Passenger") + " ";
        earningTxt.text = " $ " + PlayerPrefs.GetInt("Earning");
    }
    void Update()
    {
    }
    public void RestartFun()
    {
        loading.SetActive(true);

        if (PlayerPrefs.GetInt("Purchasing") == 1)
        {
            SceneManager.LoadScene("Level" + PlayerPrefs.GetInt("Level"));
        }
        else
        {
            StartCoroutine(waitforRestart());
        }
    }
    /// <summary>
    /// Level is incremented before loading, so both the scene name and HudCameraScript's
    /// setLevelValues see the new number. At level 20 or above the call does nothing.
    /// </summary>
    public void NextFun()
    {
        if (PlayerPrefs.GetInt("Level") < 20)
        {
            loading.SetActive(true);
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);

            if (PlayerPrefs.GetInt("Purchasing") == 1)
            {
                SceneManager.LoadScene("Level" + PlayerPrefs.GetInt("Level"));
            }
            else
            {
                StartCoroutine(waitforNextLevel());
            }
            
        }
    }
    public void MainMenuFun()
    {
        loading.SetActive(true);
        Application.LoadLevel("Main Menu");
    }
    /// <summary>
    /// SceneManager.LoadScene finishes on the following frame, so the calls after it still run in
    /// this one.
    /// </summary>
    IEnumerator waitforRestart()
    {
        yield return new WaitForSeconds(2);
        AdmobAd.Instance().ShowInterstitialAd();
        SceneManager.LoadScene("Level" + PlayerPrefs.GetInt("Level"));
        AdsHandler.Instance.LoadAd();
        StopCoroutine("wait");
    }
    IEnumerator waitforNextLevel()
    {
        yield return new WaitForSeconds(2);
        AdmobAd.Instance().ShowInterstitialAd();
        SceneManager.LoadScene("Level" + PlayerPrefs.GetInt("Level"));
        AdsHandler.Instance.LoadAd();
        StopCoroutine("wait");
    } 
}

/*
 * Runs the main menu. It applies the saved mute state from "Music" (0 sound on, 1 muted) to
 * AudioListener and the two toggle icons, and opens store pages in the browser. Play loads the
 * vehicle selection scene, at once when "Purchasing" is 1, or otherwise after a two-second wait
 * and an interstitial.
 */
using UnityEngine;
using System.Collections;
/********** Scene Management ***************/
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour {


    public GameObject loading;
    public GameObject soundOn;
    public GameObject soundOff;
    void Awake()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);
    }
    void Start()
    {
        print(PlayerPrefs.GetInt("Purchasing"));
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Controls is set to 1 on every visit to the menu.
        PlayerPrefs.SetInt("Controls", 1);
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            AudioListener.volume = 1;
            soundOn.SetActive(true);
            soundOff.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            AudioListener.volume = 0;
            soundOn.SetActive(false);
            soundOff.SetActive(true);
        }
        GoogleAnalytics.instance.LogScreen("Main Menu");
    }   
    void Update()
    {
    }
    public void PlayFun()
    {
        
        loading.SetActive(true);

        if (PlayerPrefs.GetInt("Purchasing") == 1)
        {
            SceneManager.LoadScene("Taxi Selection");
        }
        else
        {
            StartCoroutine(wait());
        }
        
    }
    public void MoreAppsFun()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio&hl=en");
    }
    public void RateUsFun()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cityride");
    }

    /// <summary>
    /// Start sets timeScale to 1, so this scaled wait lasts two real seconds.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        AdmobAd.Instance().ShowInterstitialAd();
        SceneManager.LoadScene("Taxi Selection");
        AdsHandler.Instance.LoadAd();
        StopCoroutine("wait");
    }
    /// <summary>
    /// Pressing the shown sound-on icon mutes: Music becomes 1 and the icons swap.
    /// </summary>
    public void SoundOnFun()
    {
        PlayerPrefs.SetInt("Music", 1);
        AudioListener.volume = 0;
        soundOff.SetActive(true);
        soundOn.SetActive(false);
    }
    public void SoundOffFun()
    {
        PlayerPrefs.SetInt("Music", 0);
        AudioListener.volume = 1;
        soundOn.SetActive(true);
        soundOff.SetActive(false);
    }
}

/*
 * Shows the level grid, hiding the lock overlay (child 0) on the first UnlockedLevel buttons. A
 * level loads only when its number is within the unlocked range. The number comes from the clicked
 * button's object name, passed in by LevelSelectionButton, and is saved in PlayerPrefs "Level" for
 * the gameplay and result scenes.
 */
using UnityEngine;
using UnityEngine.UI;
/*********Load Scene*********/
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{

    public Button[] levelButton;
    public GameObject backButton;
    public GameObject loading;
    RaycastHit hit;
    Ray myRay;
    public int unlockLevelNum;
    public int levelNum = 1;
    public int pageNo;
    void Awake()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);
    }
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A missing or zero UnlockedLevel becomes 1, so level 1 is always open.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else
        {
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        pageNo = 1; levelNum = 1;
        unlockLevels(unlockLevelNum);
        setLevelDefault();
        GoogleAnalytics.instance.LogScreen("Level Selection");
    }
    void Update()
    {
    }
    void nextButtonFunction()
    {
        Debug.Log("unlocked Level No = " + unlockLevelNum + " LevelNum = " + levelNum);
        // For example, unlockLevelNum 4 allows levels 1 to 4; a higher level returns without
        // loading.
        if (unlockLevelNum >= levelNum)
        {
            loading.SetActive(true);
            SceneManager.LoadScene("Level" + levelNum);
        }
        else
        {
            return;
        }
    }
    void unlockLevels(int num)
    {
        // Button i stands for level i + 1, and the loop stops at the button count even when num is
        // larger.
        for (int i = 0; i < num && i < levelButton.Length; i++)
        {
            levelButton[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    void setLevelDefault()
    {
        //setting level variable in player prefs to 1. so that it loads level 1 on never select the level
        //from level selection scen
        PlayerPrefs.SetInt("Level", 1);
        for (int i = 0; i < levelButton.Length; i++)
        {
            levelButton[i].transform.localScale = new Vector3(1, 1, 1);
        }
    }
    public void LoadLevel(string levelName)
    {
        setLevelDefault();
        Debug.Log("Level name" + levelName);
        string stringNumber;
        if (levelName.Length > 6)//greater than level9 i.e, level10,levelXX number of digit overflow
        {
            // Takes the last two characters, so "Level12" gives "12", while a six-character name
            // like "Level7" gives "7". int.Parse throws if those characters are not digits.
            stringNumber = "" + levelName[levelName.Length - 2] + levelName[levelName.Length - 1];
        }
        else
        {
            stringNumber = "" + levelName[levelName.Length - 1];
        }
        levelNum = int.Parse(stringNumber);
        Debug.Log("Level Number " + levelNum + " is Clicked ");
        // Written before the unlock check, so a click on a locked level still leaves Level set to
        // that number.
        PlayerPrefs.SetInt("Level", levelNum);
        nextButtonFunction();
    }
    public void BackButton()
    {
        SceneManager.LoadScene("Taxi Selection");
    }
    /// <summary>
    /// Raises UnlockedLevel by one, records unlockleveladd and hides one more lock overlay at once.
    /// </summary>
    public void unlocklevelbutton()
    {
        PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        PlayerPrefs.SetInt("unlockleveladd", 1);
        unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        unlockLevels(unlockLevelNum);
    }
}

/*
 * Runs the vehicle selection screen. The arrows move an index through vehicleList, and only the
 * matching vehicle and spec panel are shown. Each frame, this object's transform eases toward a
 * point behind and offset from that vehicle. Cash and ownership live in the PlayerPrefs keys
 * "TotalEarning" and "Vehicle1" to "Vehicle4", and Update re-reads them every frame, so the
 * earnings text and the buy button or owned image follow any change. isLocked is recomputed every
 * frame and gates both BuyFun, which opens a dialog, and NextBtnFun, which stores the choice and
 * goes to level selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;                                                            

public class CarChange : MonoBehaviour {
    GameObject[] objects;               
    GameObject activeObject;
    Camera mainCamera;
    /// <summary>
    /// True while the shown vehicle is not owned; setLocks overwrites it on every Update, so a
    /// value set elsewhere lasts only until the next frame.
    /// </summary>
    bool isLocked;
    public Text totalEarningTxt;
    /// <summary>
    /// Added to the point 15 units behind the shown vehicle to give the follow target.
    /// </summary>
    public Vector3 cameraOffset;
    public GameObject lockedImage;
    /// <summary>
    /// Index 0 to 3 pairs with the keys Vehicle1 to Vehicle4; indices 1 to 3 also pair with
    /// Vehicle2Price to Vehicle4Price.
    /// </summary>
    public int activeObjectIdx;
    public GameObject rightButton, leftButton;
    public GameObject[] vehicleList;
    public int Vehicle2Price, Vehicle3Price, Vehicle4Price;
    public GameObject unlockDialog, insuficientCash, ownedImage;
    /// <summary>
    /// Parallel to vehicleList: setAllGameObjectFalse indexes it with the vehicleList loop index,
    /// so it needs at least as many entries.
    /// </summary>
    public Transform[] Car_Specs;
    public GameObject buyBtn;
    public GameObject freecashbtn;
    bool selectScreen = true;

    void Awake()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);
        mainCamera = Camera.main;

    }
    // Use this for initialization
    void Start()
    {
        // Only a "Purchasing" value of 1 hides the free-cash button; any other value leaves it as
        // placed in the scene.
        if (PlayerPrefs.GetInt("Purchasing") == 1)
        {
            freecashbtn.SetActive(false);
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Time.timeScale is global and keeps its value across scene loads, and HudCameraScript's
        // pause lowers it to 0.0001, so it is set back to 1 here.
        Time.timeScale = 1;
        isLocked = false;

        totalEarningTxt.text = " $ " + PlayerPrefs.GetInt("TotalEarning");
        // Vehicle1 is marked owned on every visit, so index 0 never shows the buy button.
        PlayerPrefs.SetInt("Vehicle1", 1);
        GoogleAnalytics.instance.LogScreen("Taxi Selection");
    }

    // Update is called once per frame
    void Update()
    {
        totalEarningTxt.text = " $ " + PlayerPrefs.GetInt("TotalEarning");
        // The bounds are the first and last vehicle indices.
        setLeftRightButtons(activeObjectIdx, 0, vehicleList.Length - 1);
        setLocks();

        // Each frame moves a fraction Time.deltaTime * 5 of the remaining distance; at 60 fps that
        // is about 0.083, so the approach slows as it closes in. The back direction is this
        // object's own forward, which the next line copies from the vehicle.
        transform.position = Vector3.Lerp(transform.position, vehicleList[activeObjectIdx].transform.position + -transform.forward * 15 + cameraOffset, Time.deltaTime * 5);
        // Rotation is copied outright, not eased.
        transform.rotation = vehicleList[activeObjectIdx].transform.rotation;

    }
    #region Left/Right Buttons

    /// <summary>
    /// Steps back one vehicle and wraps to the last index. For example, with 4 vehicles index 0
    /// becomes 3. It then hides every vehicle and spec panel and shows only the new pair.
    /// </summary>
    public void LeftFun()
    {
        activeObjectIdx--;
        if (activeObjectIdx < 0)
        {
            activeObjectIdx = vehicleList.Length - 1;

        }
        setAllGameObjectFalse(vehicleList);
        setGameObjectActive(vehicleList, activeObjectIdx);

    }
    public void RightFun()
    {
        activeObjectIdx++;
        if (activeObjectIdx >= vehicleList.Length)
        {
            activeObjectIdx = 0;
        }
        setAllGameObjectFalse(vehicleList);
        setGameObjectActive(vehicleList, activeObjectIdx);
    }
    /// <summary>
    /// The left arrow hides at min and the right arrow at max, and both show in between. If min
    /// equals max (a single vehicle), the max check runs last, so only the left arrow shows.
    /// </summary>
    void setLeftRightButtons(int number, int min, int max)
    {
        if (number != min && number != max)
        {
            rightButton.SetActive(true);
            leftButton.SetActive(true);
        }
        if (number == min)
        {
            leftButton.SetActive(false);
            rightButton.SetActive(true);
        }
        if (number == max)
        {
            rightButton.SetActive(false);
            leftButton.SetActive(true);
        }
    }
    #endregion
    /// <summary>
    /// The unlock dialog opens only for index 1 to 3 when TotalEarning covers that vehicle's price
    /// and its key is still 0. Every other case, including index 0, opens the insufficient-cash
    /// dialog. For example, index 2 with a price of 5000 and 3000 earned shows insufficient cash.
    /// </summary>
    void showDialogs()
    {
        if (activeObjectIdx == 1 && PlayerPrefs.GetInt("TotalEarning") >= Vehicle2Price && PlayerPrefs.GetInt("Vehicle2") == 0)
        {
            unlockDialog.SetActive(true);
        }
        else if (activeObjectIdx == 2 && PlayerPrefs.GetInt("TotalEarning") >= Vehicle3Price && PlayerPrefs.GetInt("Vehicle3") == 0)
        {
            unlockDialog.SetActive(true);
        }
        else if (activeObjectIdx == 3 && PlayerPrefs.GetInt("TotalEarning") >= Vehicle4Price && PlayerPrefs.GetInt("Vehicle4") == 0)
        {
            unlockDialog.SetActive(true);
        }

        else
        {
            insuficientCash.SetActive(true);
        }


    }
    /// <summary>
    /// Checks funds again before deducting. For example, 6000 earned with a price of 5000 leaves
    /// 1000 and sets Vehicle3 to 1. The button, image and isLocked set here are recomputed by
    /// setLocks on the next Update from the new key.
    /// </summary>
    void unlockFunction()
    {
        if (activeObjectIdx == 1 && PlayerPrefs.GetInt("TotalEarning") >= Vehicle2Price)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle2Price);
            PlayerPrefs.SetInt("Vehicle2", 1);
            buyBtn.SetActive(false);
            ownedImage.SetActive(true);
            isLocked = true;
        }
        if (activeObjectIdx == 2 && PlayerPrefs.GetInt("TotalEarning") >= Vehicle3Price)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle3Price);
            buyBtn.SetActive(false);
            ownedImage.SetActive(true);
            PlayerPrefs.SetInt("Vehicle3", 1);
            isLocked = true;
        }
        if (activeObjectIdx == 3 && PlayerPrefs.GetInt("TotalEarning") >= Vehicle4Price)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle4Price);
            buyBtn.SetActive(false);
            ownedImage.SetActive(true);
            PlayerPrefs.SetInt("Vehicle4", 1);
            isLocked = true;
        }
    }
    /// <summary>
    /// Starts from the owned state and switches to locked when the shown index's key is 0. An index
    /// above 3 matches no branch and stays owned.
    /// </summary>
    void setLocks()
    {
        buyBtn.SetActive(false);
        ownedImage.SetActive(true);
        isLocked = false;
        if (activeObjectIdx == 0 && PlayerPrefs.GetInt("Vehicle1") == 0)
        {
            buyBtn.SetActive(true);
            ownedImage.SetActive(false);
            isLocked = true;
        }
        if (activeObjectIdx == 1 && PlayerPrefs.GetInt("Vehicle2") == 0)
        {
            buyBtn.SetActive(true);
            ownedImage.SetActive(false);
            isLocked = true;
        }
        if (activeObjectIdx == 2 && PlayerPrefs.GetInt("Vehicle3") == 0)
        {
            buyBtn.SetActive(true);
            ownedImage.SetActive(false);
            isLocked = true;
        }
        if (activeObjectIdx == 3 && PlayerPrefs.GetInt("Vehicle4") == 0)
        {
            buyBtn.SetActive(true);
            ownedImage.SetActive(false);
            isLocked = true;
        }
    }
    /// <summary>
    /// Hides each vehicle together with the spec panel at the same index.
    /// </summary>
    void setAllGameObjectFalse(GameObject[] mlist)
    {
        for (int i = 0; i < mlist.Length; i++)
        {
            mlist[i].gameObject.SetActive(false);

            Car_Specs[i].gameObject.SetActive(false);
        }
    }
    void setGameObjectActive(GameObject[] mlist, int n)
    {
        Car_Specs[n].gameObject.SetActive(true);

        mlist[n].gameObject.SetActive(true);
    }

    public void BackButtonFun()
    {
        SceneManager.LoadScene("Main Menu");
    }
    public void CashOKBtnFun()
    {
        insuficientCash.SetActive(false);
    }
    /// <summary>
    /// A press does nothing while the shown vehicle is owned.
    /// </summary>
    public void BuyFun()
    {
        
        if (isLocked)
        {
            showDialogs();
        }
    }
    public void UnlockYesFun()
    {
        unlockFunction();
        unlockDialog.SetActive(false);
    }
    public void UnlockNoBtn()
    {
        unlockDialog.SetActive(false);
    }
    /// <summary>
    /// Stores a 1-based vehicle number; HudCameraScript reads it as values 1 to 4.
    /// </summary>
    public void NextBtnFun()
    {
        // isLocked reflects setLocks from the latest frame, so a vehicle bought a frame earlier is
        // already accepted.
        if (!isLocked)
        {
            PlayerPrefs.SetInt("Vehicle", activeObjectIdx + 1);
            Debug.Log("Vehicle" + PlayerPrefs.GetInt("Vehicle"));
            SceneManager.LoadScene("Level Selection");
        }
    }
    /// <summary>
    /// Both keys are written as soon as ShowAd returns, without waiting for any ad result.
    /// </summary>
    public void showAd()
    {
        UnityAdsHelper.ShowAd();
        PlayerPrefs.SetInt("freeCash", 0);
        PlayerPrefs.SetInt("FreeCashAdds", 1);
    }

}

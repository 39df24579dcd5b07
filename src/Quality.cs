/*
 * Keeps a three-step quality choice in sync across the dialog's tick marks, Unity's
 * QualitySettings and the saved "Settings" preference; Start restores the saved choice and each
 * click handler sets all three together.
 */
using UnityEngine;

public class Quality : MonoBehaviour {

	public GameObject qualityDlg;
	public GameObject lowTick;
	public GameObject mediumTick;
	public GameObject highTick;

	// Use this for initialization
	void Start () 
	{
	
		// Saved 0, 1 and 2 map to quality levels 2, 3 and 4; a missing key reads as 0, so a first
		// run shows low, and other values change nothing.
		if(PlayerPrefs.GetInt("Settings")==0)
		{
			lowTick.SetActive(true);
			mediumTick.SetActive(false);
			highTick.SetActive(false);
			QualitySettings.SetQualityLevel(2);
		}
		if(PlayerPrefs.GetInt("Settings")==1)
		{
			lowTick.SetActive(false);
			mediumTick.SetActive(true);
			highTick.SetActive(false);
			QualitySettings.SetQualityLevel(3);
		}
		if(PlayerPrefs.GetInt("Settings")==2)
		{
			lowTick.SetActive(false);
			mediumTick.SetActive(false);
			highTick.SetActive(true);
			QualitySettings.SetQualityLevel(4);
		}
	}
	
public void qualitybtnClick()
{
	qualityDlg.SetActive (true);
}

public void lowClick ()
	{
		lowTick.SetActive(true);
		mediumTick.SetActive(false);
		highTick.SetActive(false);
		QualitySettings.SetQualityLevel(2);
		PlayerPrefs.SetInt("Settings",0);
	}
	
	public void mediumClick ()
	{
		lowTick.SetActive(false);
		mediumTick.SetActive(true);
		highTick.SetActive(false);
		QualitySettings.SetQualityLevel(3);
		PlayerPrefs.SetInt("Settings",1);
	}
	public void highClick ()
	{
		lowTick.SetActive(false);
		mediumTick.SetActive(false);
		highTick.SetActive(true);
		QualitySettings.SetQualityLevel(4);
		PlayerPrefs.SetInt("Settings",2);
	}

	/// <summary>
	/// Only hides the dialog, since the click handlers already applied and saved the choice.
	/// </summary>
	public void crosCLK(){

		qualityDlg.SetActive (false);
	}

}

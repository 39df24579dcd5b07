using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The menu loads after 2.35 seconds whatever the analytics call does.
		Invoke ("loadMainMenu", 2.35f);
		GoogleAnalytics.instance.LogScreen ("Splash");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void loadMainMenu(){
		
		SceneManager.LoadScene("Main Menu");
	}
}

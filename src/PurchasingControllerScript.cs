using UnityEngine;
using UnityEngine.UI;

public class PurchasingControllerScript : MonoBehaviour {

	GameObject adds;

	LevelSelection levelselectionobj;
		
	string levelname;

	// Use this for initialization
	void Awake () {

		adds = GameObject.Find ("Adds");
	}
	
	void Start(){
		DontDestroyOnLoad(this.gameObject);

		// An unset Purchasing key reads 0, so the Adds object is destroyed.
		if(PlayerPrefs.GetInt("Purchasing")==0)
		{Destroy (adds);}
	}

	// Update is called once per frame
	void Update () {

	}

	
}

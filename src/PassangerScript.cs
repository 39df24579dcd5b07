using UnityEngine;

public class PassangerScript : MonoBehaviour {

	public bool animationPlay;

	// Use this for initialization
	void Start () {

		// Walk is played at three times its authored speed.
		GetComponent<Animation>()["Walk Animation"].speed = 3;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Play is called every frame while set; replaying the current clip does not restart it.
		if (animationPlay == true){
			transform.GetComponent<Animation>().Play("Walk Animation");
		}
	}
}

using UnityEngine;

public class rotate_me : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Degrees per frame around X, so speed follows frame rate; unset means no spin.
		transform.Rotate(PlayerPrefs.GetFloat("Rotatespeed"),0, 0);
	
	}
}

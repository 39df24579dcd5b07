using UnityEngine;

public class ItweenScaling : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Pulses between the starting scale and double it on x and y, half a second each way,
		// forever.
		iTween.ScaleTo(gameObject, iTween.Hash("x", (transform.localScale.x)*2, "y", (transform.localScale.y)*2, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", .5f));
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

/// <summary>
/// isReached becomes true once this passenger is dropped off.
/// </summary>
public class Passenger : MonoBehaviour {

	public bool isReached;

	// Use this for initialization
	void Start () {
		isReached = false;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class PassengerExitAI : MonoBehaviour {

	public float speed;
	public string targetTagName;
	private Transform target;
	private GameObject tempObj;
	/// <summary>
	/// Awake runs before Start, so the speed set here is replaced by 2 in Start.
	/// </summary>
	void Awake(){
		speed = 1.0f;
		targetTagName = "Hardle";
		name = "Jordan";
	}
	
	void Start () {
		speed = 2f;
		// Throws if no object has the target tag when the walker spawns.
		tempObj = GameObject.FindGameObjectWithTag (targetTagName);
		target = tempObj.transform;
		transform.GetChild (0).transform.GetComponent<Animation>()["Walk"].speed = 1.5f;
		transform.GetChild (0).transform.GetComponent<Animation>().Play("Walk");
	}
	
	void Update () {
		// Rotate towards the target
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
		// Turns toward the target at a rate of 6 × deltaTime, so facing settles in a fraction of a
		// second.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*6);
		// Walk only in the local forward direction.
		// Note that since we're walking along the local Z axis
		// we must also rotate ourselves so we are facing in the
		// correction direction.
		transform.Translate(0, 0, Time.deltaTime * speed);
		// Called every frame, but the walker is removed 10 seconds after the first call.
		Destroy (gameObject, 10f);
	}
}

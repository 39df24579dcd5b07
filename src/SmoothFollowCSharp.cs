using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowCSharp : MonoBehaviour {
	
	public Transform target;
	public GameObject tempObj;
	public float distance = 6.0f;
	public float height = 1.50f;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void Start() {
	}

	void LateUpdate () {
		
		
		// The player is found every frame; with no object carrying the "Player" tag the camera
		// stays where it is.
		tempObj = GameObject.FindGameObjectWithTag ("Player");
		target = tempObj ? tempObj.transform : null;
		if (!target)
			return;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only x and z come from this offset; y is overwritten with the damped height next.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		
		// Always look at the target
		transform.LookAt (target);
		
	}
	}

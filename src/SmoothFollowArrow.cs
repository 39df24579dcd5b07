using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowArrow : MonoBehaviour {
	
	public Transform target;
	public GameObject tempObj;
	public float distance = 6.0f;
	public float height = 130.0f;
	public float side;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void Start() {
		distance = 30.0f;
		height = -50.0f;
		heightDamping = 2.0f;
		rotationDamping = 1.0f;
	}


	/// <summary>
	/// Runs after all Update calls so the camera follows the bus's final pose for the frame.
	/// </summary>
	void LateUpdate () {
		
		
		// Looked up every frame, so a swapped player object is picked up; with no "Player" object
		// the camera stays where it is.
		tempObj = GameObject.FindGameObjectWithTag ("Player");
		target = tempObj ? tempObj.transform : null;
		if (!target)
			return;
		// side offsets the orbit angle, letting the camera sit off the bus's heading.
		float wantedRotationAngle = target.eulerAngles.y + side;
		// Start sets height to -50, so the wanted height is 50 units below the target.
		float wantedHeight = target.position.y + (height);
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// The lerp factor is damping × deltaTime; at 2 and 60 fps, 1/30 of the gap closes per
		// frame.
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		

		
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		transform.LookAt (target);
		
	}
	}

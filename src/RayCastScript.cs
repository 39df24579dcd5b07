/*
 * Each frame a ray is cast from this object along its local down axis, and the surface it hits
 * drives a hold-to-confirm pickup and drop cycle. Staying over a "PassengerStart" or
 * "PassengerEnd" marker fills a progress image; when it is full the passenger is handed to the
 * HudCameraScript on "Game Manager" and animations play. A drop needs an earlier pickup, since
 * only the pickup sets tempPassenger and passengerScript. After a drop, a copy of the passenger is
 * spawned at backDoor and walks off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RayCastScript : MonoBehaviour {


	RaycastHit hit;
	Ray myRay;
	public bool isBusParked;
	public GameObject tempDropPassenger,hudCameraObj,backDoor;
	public HudCameraScript hudScript;
	PassengerExitAI passengerExitAI;
	public GameObject picdone;
	public GameObject dropdoneImage;
	[HideInInspector]
		public Transform tempPassenger;
	[HideInInspector]
		public Passenger passengerScript;
	
	void Start () {

		hudCameraObj = GameObject.Find ("Game Manager");
		hudScript = hudCameraObj.GetComponent("HudCameraScript") as HudCameraScript;
		
	}
	void Update () {
		rayCastFunction();
	
	}

	public void rayCastFunction(){

		Vector3 up = transform.TransformDirection(Vector3.up);
		if (Physics.Raycast (transform.position, -up, out hit)) {
			Debug.DrawLine( transform.position,hit.point,Color.red);
			if (hit.collider.gameObject.tag == "PassengerStart"){
				
				picdone.SetActive(true);
				// The Image clamps fillAmount to 0..1, so after about 34 frames 34 × 0.03 passes 1
				// and is stored as exactly 1, which is what the equality test needs.
				picdone.transform.GetChild(0).GetComponent<Image>().fillAmount += 0.03f;
				if(picdone.transform.GetChild(0).GetComponent<Image>().fillAmount==1f){
					picdone.SetActive(false);
					isBusParked = true;
					hudScript.startposition = true;
					// The hit collider is a child marker; its parent is the passenger root that
					// the drop branch reuses.
					tempPassenger = hit.collider.transform.parent;
					hudScript.passengerPickFunction(tempPassenger);
					passengerScript = tempPassenger.GetComponent("Passenger") as Passenger;
					// Disabling the marker keeps the same passenger from being picked again.
					hit.collider.gameObject.SetActive(false);
					transform.GetComponent<Animation>().Play("Passenger Pick");
					hudScript.passengerImage.SetActive(true);
					picdone.transform.GetChild(0).GetComponent<Image>().fillAmount =0f;
				}
			}
			else{
				// Any other surface resets progress, so the bus must stay over the marker without
				// a break.
				picdone.transform.GetChild(0).GetComponent<Image>().fillAmount =0f;
				picdone.SetActive(false);
			}
			
			if (hit.collider.gameObject.tag == "PassengerEnd"){
				dropdoneImage.SetActive(true);
				dropdoneImage.transform.GetChild(0).GetComponent<Image>().fillAmount += 0.03f;
				
				if(dropdoneImage.transform.GetChild(0).GetComponent<Image>().fillAmount==1f){
					dropdoneImage.SetActive(false);
					hit.collider.gameObject.SetActive(false);
					isBusParked = true;
					transform.GetComponent<Animation>().Play("Passenger Drop");
					// Child 0 stays hidden until pickDone or dropDone turns it on again.
					transform.GetChild(0).gameObject.SetActive(false);
					dropPassenger();
					hudScript.passengerImage.SetActive(false);
					hudScript.startposition = false;
					passengerScript.isReached = true;
					hudScript.passengerDroped();
					// The HUD refreshes unreached passengers 2.5 seconds later, not in this frame.
					Invoke ("ShowUnrechedPassengers",2.5f);
					dropdoneImage.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
				}	
			}
			else{
				dropdoneImage.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
				dropdoneImage.SetActive(false);
			}
		}
	}
	
	public void pickDone() {
		transform.GetChild (0).gameObject.SetActive (true);
		isBusParked = false;
	}
	
	public void dropDone() {
		isBusParked = false;
		transform.GetChild (0).gameObject.SetActive (true);
	}
	
	
	public void dropPassenger() {
		StartCoroutine(WaitAndGeneratePassenger (1.0f));
	}
	
	public IEnumerator WaitAndGeneratePassenger(float seconds){
		yield return new WaitForSeconds (seconds);
		generatePassenger ();
	}
	
	public void generatePassenger(){
		// The clone is a grandchild of the picked root, child 0 of child 1, with its enter AI
		// swapped for PassengerExitAI.
		tempDropPassenger = Instantiate(tempPassenger.transform.GetChild(1).transform.GetChild(0).gameObject);
		Destroy (tempDropPassenger.GetComponent<PassengerEnterAI> ());
		tempDropPassenger.AddComponent<PassengerExitAI> ();
		tempDropPassenger.transform.position = backDoor.transform.position;
		tempDropPassenger.SetActive (true);
	}
	
	void OnCollisionEnter(Collision other) {
		
		// Touching any "Passengers" object ends the game.
		if (other.collider.tag == "Passengers"){
			
			PlayerPrefs.SetString ("GameOver", "GameOver");
			SceneManager.LoadScene("Game Over");
		}
		
	}
	void ShowUnrechedPassengers(){
		
		hudScript.setArrayOfUnreachedPassengers ();
	}
	
}

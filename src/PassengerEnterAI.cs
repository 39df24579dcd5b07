/*
 * Walks a passenger toward a tagged target once isBusArrive becomes true, and deactivates it on
 * touching any object with that tag.
 */
using UnityEngine;

public class PassengerEnterAI : MonoBehaviour
{
    public float speed;
    public string targetTagName;
    public bool isBusArrive;

    private Transform target;
    private GameObject[] tempObj;

    void Start ()
    {
        speed = 2.0f;
        tempObj = GameObject.FindGameObjectsWithTag (targetTagName);
        // The fourth object returned for the tag is the destination, so at least four tagged
        // objects must exist when Start runs.
        target = tempObj [3].transform;
        isBusArrive = false;
        transform.GetChild (0).transform.GetComponent<Animation> () ["Walk"].speed = 1.5f;
    }

    void Update ()
    {
        if (isBusArrive) {
            transform.GetChild (0).transform.GetComponent<Animation> ().Play ("Walk");
            Quaternion rotation = Quaternion.LookRotation (target.position - transform.position);
            // Turning gradually while moving along the current facing makes the path curve toward
            // the target.
            transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 6);
            transform.Translate (0, 0, Time.deltaTime * speed);
        }
    }

    void OnTriggerEnter (Collider other)
    {
        // Any collider with the tag ends the walk, not only the chosen target.
        if(other.GetComponent<Collider>().tag == targetTagName)  {
            transform.gameObject.SetActive(false);
        }
    }

}

/*
 * Forwards a click to the LevelSelection on maincamera, passing this button's object name for
 * LoadLevel to parse.
 */
using UnityEngine;

public class LevelSelectionButton : MonoBehaviour {

    public GameObject maincamera;
    LevelSelection levelSelectionObj;
    void Start () 
    {
        levelSelectionObj = maincamera.GetComponent<LevelSelection>();
	}
    void Update()
    {
       
    }
    public void GetName()
    {
        levelSelectionObj.LoadLevel(gameObject.name);
    }
}

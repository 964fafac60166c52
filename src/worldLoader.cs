using UnityEngine;

//This class may not be needed
public class worldLoader : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        //Loads the proper world and loads it.
        //Load using last saved world
        Application.LoadLevel(ProgressController.WorldName(ProgressController.LastWorld));
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}

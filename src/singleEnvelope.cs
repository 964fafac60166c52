using UnityEngine;

public class singleEnvelope : MonoBehaviour {

    public GameObject gObj;

	// Use this for initialization
	void Start () {
        // Detaching keeps gObj in place in the world. Disabling makes this run once.
        gObj.transform.parent = null;

	    //spawn envelope in place
        gObj.SetActive(true);
        enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

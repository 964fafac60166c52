/*
 * Moves this object forward once the main camera's missioncam is disabled. Its speed starts at 10
 * and rises by one unit every three seconds, and its "turnWheel" children spin in proportion.
 */
using XInputDotNetPure;
using UnityEngine;

public class bossdrive : MonoBehaviour {
	float speed;
    bool candrive;
	// Use this for initialization
	void Start () {
	    speed = 10;
	}
	
	// Update is called once per frame
	void Update () {
	    if (!candrive) {
	        // The object waits here and only starts moving on the frame after the one in which
	        // missioncam is seen to be off.
	        candrive = !Camera.main.GetComponent<missioncam>().enabled;
	        return;
	    }
        speed += Time.deltaTime/3;
		transform.Translate(Vector3.forward*Time.deltaTime*speed);
		foreach (Transform tran in transform) {
			if (tran.gameObject.tag == "turnWheel") {
				tran.Rotate(Time.deltaTime * 3.6f*speed, 0, 0);
			}
		}
	}
}

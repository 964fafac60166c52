/*
 * Raises this object once the camera's target has kept moving. After 4 s at a speed above 0.04 it
 * climbs (timer-4)/10 units per frame, and after 6 s it holds. When the target then nearly stops,
 * it snaps back to its start position.
 */
using UnityEngine;

public class goupman : MonoBehaviour {

	float timer;
	bool wait;
	Vector3 origPos;

	public bool alreadyup;

	// Use this for initialization
	void Start () {
		origPos = transform.position;
		if(alreadyup) {
			// alreadyup starts it 50 units higher, already in the holding state.
			transform.Translate(Vector3.up * 50);
			wait = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!wait) {
			Transform tr = Camera.main.GetComponent<cam>().target;
			if(tr == null || tr.rigidbody == null) return;
			Vector3 vec = tr.rigidbody.velocity;
			if(vec.magnitude > 0.04f) {
				timer += Time.deltaTime;
			} else {
				timer = 0;
			}
			if(timer > 4) {
				transform.Translate(0,(timer-4) / 10, 0);
			} 
			if(timer > 6) {
				wait = true;
			}
		} else {
			if(Camera.main.GetComponent<cam>().target != null && Camera.main.GetComponent<cam>().target.rigidbody != null) {
				if(Camera.main.GetComponent<cam>().target.rigidbody.velocity.magnitude < 0.04f) {
					timer = 0;
					wait = false;
					transform.position = origPos;
				}
			}
		}
	}
}

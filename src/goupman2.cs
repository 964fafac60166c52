/*
 * Does the same rise and reset as goupman, with two differences. The timer only counts while the
 * target's drive is on the ground. The holding state also resets when the bus leaves the ground.
 */
using UnityEngine;

public class goupman2 : MonoBehaviour {
	
	float timer;
	bool wait;
	Vector3 origPos;
	
	public bool alreadyup;
	
	// Use this for initialization
	void Start () {
		origPos = transform.position;
		if(alreadyup) {
			transform.Translate(Vector3.up * 50);
			wait = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!wait) {
			Transform tr = Camera.main.GetComponent<cam>().target;
			if(tr == null) return;
			Vector3 vec = tr.rigidbody.velocity;
			if(vec.magnitude > 0.04f && tr.gameObject.GetComponent<drive>().IsOnGround) {
				timer += Time.deltaTime;
			} else {
				timer = 0;
			}
			if(timer > 4) {
				// For example, at timer 5 it rises 0.1 units per frame and near timer 6 about 0.2
				// units, after which it holds.
				transform.Translate(0,(timer-4) / 10, 0);
			} 
			if(timer > 6) {
				wait = true;
			}
		} else {
			if(Camera.main.GetComponent<cam>().target != null) {
				if(Camera.main.GetComponent<cam>().target.rigidbody.velocity.magnitude < 0.04f || ! Camera.main.GetComponent<cam>().target.gameObject.GetComponent<drive>().IsOnGround) {
					timer = 0;
					wait = false;
					transform.position = origPos;
				}
			}
		}
	}
}

/*
 * A lift zone. While a body with a drive stays inside, it is pushed forward and up, set to
 * SoftTurn, and the camera is moved. Three frames after the last contact, the camera is restored
 * once. All state is static and shared by every instance.
 */
using UnityEngine;

public class gravchange : MonoBehaviour {

	static int tTimer = 3;
	static bool changedT = true;
	static bool updateOnce;
	static float turni;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// updateOnce is cleared in LateUpdate, so only the first instance's Update each frame
		// advances the shared timer.
		if(!updateOnce) {
			if(tTimer < 3) {
				tTimer++;
			} else {
				if(!changedT) {
					changedT = true;
					Camera.main.GetComponent<cam>().setCamImmediate(4.0f,12.0f);
				}
			}
		}
		updateOnce = true;
	}

	void LateUpdate() {
		updateOnce = false;
	}

	void OnTriggerStay(Collider other) {
		if(other.attachedRigidbody.gameObject.GetComponent<drive>() != null) {

			other.attachedRigidbody.AddForce(Vector3.forward*500);
			other.attachedRigidbody.AddForce(Vector3.up*1000);
			other.attachedRigidbody.gameObject.GetComponent<drive>().SoftTurn=true;
			Camera.main.GetComponent<cam>().setCam(-12.0f,4.0f);
			changedT = false;
			tTimer = 0;
		}
	}

	void OnTriggerExit(Collider other) {
		if(other.attachedRigidbody.gameObject.GetComponent<drive>() != null) {
			other.attachedRigidbody.AddForce(Vector3.forward*500);
		}
	}
}

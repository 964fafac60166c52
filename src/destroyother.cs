using UnityEngine;

public class destroyother : MonoBehaviour {

	public GameObject dObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		// When the bus enters, removes the linked object, if set, and this trigger.
		if(other.attachedRigidbody.gameObject.GetComponent<drive>() != null) {
			if(dObj != null) {
				Destroy(dObj);
			}
			Destroy (this.gameObject);
		}
	}
}

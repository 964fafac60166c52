using UnityEngine;

public class checkpoint : MonoBehaviour {

	public GameObject nextCheck;

	// Use this for initialization
	void Start () {
		// Each checkpoint writes its position to riders.target when it starts.
		riders.target = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		// Only a body with a drive component clears it; the next checkpoint is then shown.
		if(other.attachedRigidbody.gameObject.GetComponent<drive>() != null) {
			if(nextCheck != null) {
				nextCheck.SetActive(true);
			}

			bussounds.main.PlaySound("lil honk");

			Destroy (this.gameObject);
		}
	}
}

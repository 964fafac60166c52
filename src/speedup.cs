using UnityEngine;

public class speedup : MonoBehaviour {

    public float speedAmt;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay(Collider other)
    {
        drive bus = other.attachedRigidbody.GetComponent<drive>();
        if (bus != null)
        {
            // Added on every physics step inside the trigger, so the total depends on how long the
            // bus stays in.
            bus.boostMotor += 0.15f;
        }
    }
}

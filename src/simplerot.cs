using UnityEngine;

public class simplerot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate()
    {
        // A fixed torque around the world up axis on every physics step.
        rigidbody.AddTorque(Vector3.up * 3000000);
    }
}

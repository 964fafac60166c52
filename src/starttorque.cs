using UnityEngine;

public class starttorque : MonoBehaviour {

    public Vector3 vel;

	// Use this for initialization
	void Start () {
        // Sets the starting spin once, in radians per second.
        rigidbody.angularVelocity = vel;
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}

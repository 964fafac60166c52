/*
 * Pushes rigidbodies in the trigger along the trampoline's up axis with mass times power. This
 * happens on entry, with the "pinball3" sound at the object, and on every physics step while
 * inside.
 */
using UnityEngine;

public class simpletrampoline : MonoBehaviour {

    /// <summary>
    /// Force per unit of mass: a body of mass 2 gets 2000.
    /// </summary>
    public float power = 1000f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        float powerAmt = other.attachedRigidbody.mass * power;
        //play sound
        bussounds.main.PlaySound("pinball3", other.transform.position);
        other.attachedRigidbody.AddForce(transform.up * powerAmt);
    }

    void OnTriggerStay(Collider other)
    {
        float powerAmt = other.attachedRigidbody.mass * power;
        other.attachedRigidbody.AddForce(transform.up * powerAmt);
    }
}

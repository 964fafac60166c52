/*
 * Reverses the velocity of any rigidbody that enters this trigger when its object's name contains
 * "money", sending it back the way it came.
 */
using UnityEngine;

public class pseudowall : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Contains("money"))
            other.attachedRigidbody.velocity *= -1f;
    }
}

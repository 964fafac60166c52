/*
 * Every physics step, if this wheel has left the ground while the opposite wheel still touches it,
 * a fixed 30000 force is applied. The force acts along the parent's local down at this wheel's
 * position, pulling the lifted side back.
 */
using UnityEngine;

public class WheelStablizer : MonoBehaviour {

	public WheelCollider Opposite;
	WheelCollider thisCollider;

	Vector3 wheelpos;
	
	// Use this for initialization
	void Start () 
	{
		thisCollider = GetComponent<WheelCollider>();
	}
	
	void FixedUpdate () 
	{
		
		WheelHit hit;
		bool has = thisCollider.GetGroundHit(out hit);

		
		WheelHit hit2;
		bool has2 = Opposite.GetGroundHit(out hit2);
		
		if(!has && has2)
		{
			transform.parent.rigidbody.AddForceAtPosition(
				transform.parent.transform.TransformDirection(Vector3.down)*30000, transform.position);
		}
	}
	
	void OnDrawGizmos()
	{
	}
}

using UnityEngine;

/// <summary>
/// Overrides the rigidbody's local centre of mass once, at start.
/// </summary>
public class centerofmass : MonoBehaviour {

	public Vector3 com;
	// Use this for initialization
	void Start () {
		rigidbody.centerOfMass = com;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class IntroBusRot : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Spins at 35 degrees per second regardless of frame rate.
		transform.Rotate(Vector3.up * Time.deltaTime * 35);
		
	}
}

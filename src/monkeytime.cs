using UnityEngine;

/// <summary>
/// Swings up to 90 degrees either way about X.
/// </summary>
public class monkeytime : MonoBehaviour {
	float time;
	public float rote = 1;
	// Use this for initialization
	Quaternion origRot;
	void Start () {
		origRot = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		time+=Time.deltaTime;
		time%=2*Mathf.PI/rote;
		// Restoring the first rotation each frame makes the swing absolute rather than cumulative.
		transform.rotation=origRot;
		transform.Rotate(Mathf.Sin(time*rote)*90, 0,0);
	}
}

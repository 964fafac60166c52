using UnityEngine;

public class aligntoscreen : MonoBehaviour {
	public Vector2 anchor;
	public Vector2 offset;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float ratio = (float)Screen.width/(float)Screen.height;
		
		// Anchor is in units of 20, with x widened by aspect ratio so horizontal anchors track the
		// screen edge.
		Vector2 p = anchor*20;
		p.x = p.x*ratio;
		
		p+=offset;
		
		transform.localPosition = new Vector3(p.x, p.y, transform.localPosition.z);
	}
}

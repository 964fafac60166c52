using UnityEngine;

/// <summary>
/// Wins as soon as the head rigidbody stops being kinematic.
/// </summary>
public class behead : MonoBehaviour {
	public Rigidbody head;
	public winui wui;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!head.isKinematic) {
			wui.enabled=true;
			fare.main.speed=10;
			Destroy(this);
		}
	}
}

using UnityEngine;

/// <summary>
/// Wins only when the clock has run out with at least 100 beeps counted.
/// </summary>
public class zerotimewin : MonoBehaviour {
	public winui wui;
	public beepgui bgui;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (missionclock.main.timeout && bgui.beeps >= 100) {
			wui.enabled=true;
			fare.main.speed=10;
			Destroy (this);
		}
	}
}

using UnityEngine;

/// <summary>
/// Wins the mission once the collected fare reaches winamt.
/// </summary>
public class bank : MonoBehaviour {
	public int winamt = 1000000;
	public winui wui;
	public GameObject disableAfterWin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (fare.main.Amount >= winamt) {
			wui.enabled=true;
			fare.main.speed=10;
			if (disableAfterWin != null)
			{
				disableAfterWin.SetActive(false);
			}
			// Removing only this component stops the win from firing again.
			Destroy(this);
		}
	}
}

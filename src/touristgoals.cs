using UnityEngine;

/// <summary>
/// A win set up at scene start. The component removes itself after enabling it.
/// </summary>
public class touristgoals : MonoBehaviour {
	public winui wui;
	// Use this for initialization
	void Start () {
		wui.enabled=true;
		Destroy(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

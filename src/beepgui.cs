using UnityEngine;

/// <summary>
/// Holds the beep counts. zerotimewin reads beeps through an assigned reference.
/// </summary>
public class beepgui : MonoBehaviour {
	TextMesh tm;
	public int beeps;
	public int totalbeeps;
	public static beepgui main;
	// Use this for initialization
	void Start () {
		main=this;
		tm = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {

	}
}

using UnityEngine;

public class loader : MonoBehaviour {

	public string loadString;

	// Use this for initialization
	void Start () {
		// Loads the scene named in loadString as soon as this object starts.
		Application.LoadLevel(loadString);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

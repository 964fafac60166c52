using UnityEngine;

/// <summary>
/// Activating an object that carries this restarts the current scene.
/// </summary>
public class reloader : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Start and Update are both empty, so this component does nothing each frame.
 */
using UnityEngine;

public class resultgetter : MonoBehaviour {
	
	void Start () {
	
	}

	void Update () {
	}
}

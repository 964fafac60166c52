using UnityEngine;

public class spinner : MonoBehaviour {

    public float speed = 1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // speed is in degrees per second around the local y axis.
        transform.Rotate(0, speed * Time.deltaTime, 0);
	}
}

using UnityEngine;

public class tempLoado : MonoBehaviour {

    private int frames = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        frames++;

        // frames goes up first, so the load is requested on the first nine frames.
        if (frames < 10)
            Application.LoadLevel("climb_the_building");
	}
}

using UnityEngine;

public class tempLoado : MonoBehaviour {

    private int mint = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        mint++;

        // mint goes up first, so the load is requested on the first nine frames.
        if (mint < 10)
            Application.LoadLevel("climb_the_building");
	}
}

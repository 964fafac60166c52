using UnityEngine;

/// <summary>
/// Ignores the jump button for the first 4 seconds, then returns to intro2.
/// </summary>
public class thankspage : MonoBehaviour {

    float wait = 4;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (wait > 0)
            wait -= Time.deltaTime;
        else
        {
            if (Input.GetButton("Jump"))
            {
                bussounds.main.StopSong();
                Application.LoadLevel("intro2");
            }
        }
	}
}

/*
 * Toggles pause on the Pause button: time scale drops to zero, the audio listener pauses, and the
 * pause text shows; a second press reverses all three.
 */
using UnityEngine;

public class pause : MonoBehaviour {

    private bool paused = false;

    public GameObject pausetext;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetButtonDown("Pause"))
        {
            //paused
            if(!paused)
            {
                // Update still runs at time scale 0, so the button can still be read to unpause.
                Time.timeScale = 0f;
                AudioListener.pause = true;
                pausetext.SetActive(true);
            }
            else
            {
				// Always resumes at time scale 1, whatever the scale was before pausing.
				Time.timeScale = 1f;
				AudioListener.pause = false;
				pausetext.SetActive(false);
            }

            paused = !paused;
        }
	}
}

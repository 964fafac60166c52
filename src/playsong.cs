using UnityEngine;

public class playsong : MonoBehaviour {

    public string songname;
    public float volume = 1f;

	// Use this for initialization
	void Start () {
        // An already-playing song is not restarted, so music carries across scenes. Volume is set
        // only when starting.
        if (!bussounds.main.isSongPlaying(songname))
        {
            bussounds.main.PlayMusic(songname);
            bussounds.main.audio.volume = volume;
        }
        Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

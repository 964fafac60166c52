/*
 * Keeps one audio object alive across scene loads. The first instance becomes the static main and
 * loads every clip under Resources Audio/SFX and Audio/Music into two dictionaries keyed by clip
 * name; any later instance destroys its own object. Each frame the object moves to the camera or
 * to the camera's target, so sound effects played without a point are heard from there. Music
 * plays through the object's own AudioSource and loops.
 */
using UnityEngine;
using System.Collections.Generic;

public class bussounds : MonoBehaviour {

    private Dictionary<string, AudioClip> audiodictionary;
    private Dictionary<string, AudioClip> musicdictionary;

    public static bussounds main;
    private cam c;

	// Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (main == null)
        {
            main = this;
            audiodictionary = new Dictionary<string, AudioClip>();
            musicdictionary = new Dictionary<string, AudioClip>();

            Object[] loadedsfx = Resources.LoadAll("Audio/SFX");
            foreach (Object o in loadedsfx)
            {
                // The cast assumes every asset in the folder is an AudioClip, and Add throws if
                // two clips share a name.
                AudioClip ac = (AudioClip)o;
                audiodictionary.Add(ac.name, ac);
            }

            Object[] loadedmusic = Resources.LoadAll("Audio/Music");
            foreach (Object o in loadedmusic)
            {
                AudioClip ac = (AudioClip)o;
                musicdictionary.Add(ac.name, ac);
            }
        }
        else if (main != this)
        {
            Destroy(gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Until an enabled cam is cached, the object follows Camera.main and tries to cache its
        // cam; after that it follows the cam's target, or the camera when there is no target.
        if(c == null || (c != null && !c.enabled))
        {
            transform.position = Camera.main.transform.position;

            if (Camera.main.GetComponent<cam>() != null)
            {
                c = Camera.main.GetComponent<cam>();
            }
        }
        else if(c.target != null)
        {
            transform.position = c.target.transform.position;
        }
        else
        {
            transform.position = Camera.main.transform.position;
        }
	}

    public void PlaySound(string name)
    {
        // Unknown names are ignored and nothing plays.
        if (!audiodictionary.ContainsKey(name))
        {
            return;
        }

        // Uses the object's position, which Update keeps on the camera or its target.
        AudioSource.PlayClipAtPoint(audiodictionary[name], transform.position);
    }

    public void PlaySound(string name, Vector3 point)
    {
        if (!audiodictionary.ContainsKey(name))
        {
            return;
        }

        AudioSource.PlayClipAtPoint(audiodictionary[name], point);
    }

    public void PlaySound(string name, Vector3 point, float vol)
    {
        if (!audiodictionary.ContainsKey(name))
        {
            return;
        }

        AudioSource.PlayClipAtPoint(audiodictionary[name], point, vol);
    }

    public void PlayMusic(string mkey)
    {
        if (!musicdictionary.ContainsKey(mkey))
        {
            return;
        }

        // Setting the clip restarts playback even for the song already playing, so callers check
        // isSongPlaying first.
        audio.clip = musicdictionary[mkey];
        audio.loop = true;
        audio.Play();
    }

    public void StopSong()
    {
        audio.Stop();
    }

    public bool isSongPlaying(string song)
    {
        // Compares by clip name, which is the key PlayMusic looks clips up by.
        if (audio.clip != null && audio.clip.name == song && audio.isPlaying)
            return true;

        return false;
    }
}

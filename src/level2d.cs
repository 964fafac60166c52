using UnityEngine;

/// <summary>
/// Empty behaviour with no effect.
/// </summary>
public class level2d : MonoBehaviour {

    void Start()
    {
        
    }

	// Update is called once per frame
	void Update ()
    {
	}
}

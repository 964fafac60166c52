using UnityEngine;

/// <summary>
/// Spawns 40 waves and shares its sprites through the static waves array.
/// </summary>
public class owWaveGen : MonoBehaviour
{
    
    public GameObject waveObj;
    public Sprite[] obWaves = new Sprite[3];
    public static Sprite[] waves = new Sprite[3];

    // Use this for initialization
    void Start()
    {        
        // Assigned before spawning so new waves read the inspector sprites.
        waves = obWaves;
        for (int i = 0; i < 40; i++)
        {
            GameObject newWave = Instantiate(waveObj) as GameObject;
            newWave.SetActive(true);
        }
    }

	
	// Update is called once per frame
	void Update () {
	
	}
}

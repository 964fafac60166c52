/*
 * Scatters density clouds in the upper band y 2 to 10, plus as many in the lower band y -10 to -2
 * when bottom is set, each a random copy from cloud placed at a random x between -18 and 18.
 */
using UnityEngine;


public class spawnclouds : MonoBehaviour {

    public int density;
    public GameObject[] cloud = new GameObject[4];
	// Use this for initialization
    public bool bottom = true;
	void Start () {
        for (int i = 0; i<density; i++)
        {
            GameObject gg;
            if (bottom)
            {
                gg= Instantiate(cloud[Random.Range(0,cloud.Length)]) as GameObject;
                gg.transform.position = new Vector2(Random.Range(-18.0f, 18.0f), Random.Range(-10.0f, -2.0f));
                gg.SetActive(true);
            }
            gg = Instantiate(cloud[Random.Range(0, cloud.Length)]) as GameObject;
            gg.transform.position = new Vector2(Random.Range(-18.0f, 18.0f), Random.Range(2.0f, 10.0f));
            gg.SetActive(true);

        }
	}
	
	

	// Update is called once per frame
	void Update () {
	
	}
}

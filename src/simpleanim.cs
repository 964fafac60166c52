/*
 * Alternates the renderer between its starting sprite and sprite2, swapping every TurnTime
 * seconds; the first swap, to sprite2, comes after one full TurnTime.
 */
using UnityEngine;

public class simpleanim : MonoBehaviour {

    float t;
    Sprite s1,s2;
    SpriteRenderer sr;
    bool f1=true;
    public float TurnTime  = 0.4f;

	// Use this for initialization
	void Start ()
    {
        sr = GetComponent<SpriteRenderer>();
        s1 = sr.sprite;
	}
	
	// Update is called once per frame
	void Update ()
    {
        t+=Time.deltaTime;

        if (t > TurnTime)
        {
            t = 0;
            if (f1)
            {
                f1 =false;
                sr.sprite = sprite2;

            }
            else
            {
                f1 = true;
                sr.sprite = s1;
            }

        }
	
	}

    public Sprite sprite2;
}

/*
 * Animates one wave: after a random 0–3 s wait it shows owWaveGen's three shared sprites for 0.3 s
 * each, then calls Start again to respawn at a new random spot.
 */
using UnityEngine;

public class owWaves : MonoBehaviour {

    float waittimer = 0;
    float animtimer = 0;
    int index = -1;//Starts at -1
    // Use this for initialization
    void Start () {
        index = -1;
        animtimer = 0;
        float xOff = Random.Range(-0.3f,0.1f);
        float xPos = Random.Range(-10.0f, 10.0f);
        // The int overload excludes maxY, so y is a whole number from -10 to maxY - 1, then nudged
        // by xOff between -0.3 and 0.1.
        int yPos = Random.Range(-10, maxY);

        transform.position = new Vector3(xPos, yPos + xOff);
        waittimer = Random.Range(0, 3.0f);

        sr = GetComponent<SpriteRenderer>();
        sr.sortingOrder = -50;
        // z is pushed by y / 10, so higher waves sit deeper.
        transform.Translate(0, 0, transform.position.y/10);

        sr.sprite = null;        
    }

    private SpriteRenderer sr;

	// Update is called once per frame
	void Update ()
    {
       
        if (waittimer > 0)
        {
            waittimer -= Time.deltaTime;
            

        }
        else
        {
            if (animtimer <= 0) //0, 1 ,2, nice
            {
                //RESET
                
                index++;
                if (index > 2)
                {
                    Start();
                }
                else
                {
                    sr.sprite = owWaveGen.waves[index];
                    animtimer = 0.3f;
                }
            }
            else
            {
                animtimer -= Time.deltaTime;
            }
            
        }

        transform.Translate(xspeed*Time.deltaTime, 0,0);

        

	}

    private float xspeed;

    public int maxY = 10;
}

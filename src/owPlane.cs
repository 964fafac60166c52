/*
 * Flies a plane sprite back and forth between leftx and rightx at one unit per second while
 * bobbing by 200/3000 ≈ 0.067 units every 0.3 s. Heading left it is unflipped with sorting order
 * 5; heading right it is mirrored and drawn at -5, behind sprites with higher order.
 */
using UnityEngine;

public class owPlane : MonoBehaviour {

    SpriteRenderer sr;
    bool left = true;
    bool up = false;

    public float leftx;
    public float rightx;

    float time;

	// Use this for initialization
	void Start ()
    {
        sr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {


        //UP DOWN
        time += Time.deltaTime;
        if (time > 0.3f)
        {
            time = 0;
            if (up == true)
            {
                transform.Translate(0, -(200 / 3000.0f), 0);
                up = false;
            }
            else
            {
                transform.Translate(0, (200 / 3000.0f), 0);
                up = true;
            }
        }

        //LEFT RIGHT
        if (left)
        {
            transform.Translate(-Time.deltaTime,0,0);
            transform.localScale  = new Vector2(1.0f, 1.0f);
            sr.sortingOrder = 5;
            Vector3 pos =  transform.position;
            // Direction only flips once the plane passes a bound, so it overshoots by up to one
            // frame's movement.
            if (pos.x < leftx)
                left = false;
        }
        else
        {
            transform.Translate(Time.deltaTime, 0, 0);
            transform.localScale = new Vector2(-1.0f, 1.0f);
            sr.sortingOrder = -5;

            if (transform.position.x > rightx)
                left = true;

        }



	}
}

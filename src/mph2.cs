/*
 * Shows the followed car's speed as a 40-sample moving average. The number shows the raw average,
 * and the needle uses an average of speeds capped at 115. Until a rigidbody is found on the main
 * camera's cam target, Update only looks for one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class mph2 : MonoBehaviour
{
    public static float smoothspeed = 50.0f;
    public static float uncappedspeed = 50.0f;

    public Rigidbody r;
    public GameObject guir;
    public Text t;
    Queue vq = new Queue();
    float avetot = 0.0f;
    float avetotun = 0.0f; 
    public static mph2 main;
    public float wOffset = 1.0f; 
    void Start()
    {
        main = this;
    }

    // Update is called once per frame
    void Update()
    {
        if(r == null)
        {
            Transform nCar = Camera.main.GetComponent<cam>().target;
            if(nCar != null)
            {
                r = nCar.rigidbody;     
            }
            return; 
        }
        float mag = r.velocity.magnitude;
        vq.Enqueue(mag);
        avetotun += mag;
        if (vq.Count > 40)
        {
            float oldest = (float)vq.Dequeue();
            avetotun -= oldest;
            // The dequeued sample is capped the same way it was when added, so avetot loses
            // exactly what it gained.
            if (oldest > 115.0f)
            {
                oldest = 115.0f;
            }
            avetot -= oldest;
        }
        if (mag > 115.0f)
        {
            mag = 115.0f;
        }
        avetot += mag;
        smoothspeed = avetot / vq.Count;
        uncappedspeed = avetotun / vq.Count; 
        t.text = "" + (int)uncappedspeed;
        
        // At speed 0 the z rotation is 135, and at the 115 cap it is -(2.45 * 115 - 135) =
        // -146.75.
        guir.transform.rotation = Quaternion.Euler(0, 0, -(-135 + (2.45f*avetot/vq.Count)));
    }

    public static void Disable()
    {
        if(main != null)
        {
            main.gameObject.SetActive(false); 
        }
    }
}

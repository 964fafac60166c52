/*
 * After the main camera's cam is enabled, runs every half second. It jumps to the bus's x and to
 * the bus's height plus the starting offset, capped at 3250, then fires a car copy that lives 40
 * seconds.
 */
using UnityEngine;

public class beepthrower : MonoBehaviour {
	
	float t;
	
	public GameObject car;
	public GameObject bus;
	
	bool start = false;
	float offy;
	
	void Start () 
	{
		// The vertical offset from the bus is measured once, here, and reused afterwards.
		offy = transform.position.y - bus.transform.position.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!start)
		{
			if(Camera.main.GetComponent<cam>().enabled)
				start = true;
		}else{
			t += Time.deltaTime;
			if(t > 0.5f)
			{
				float newy = bus.transform.position.y + offy;
				if(newy > 3250)
				{
					newy = 3250;
				}
				transform.position = new Vector3(bus.transform.position.x, newy, transform.position.z);
				t = 0;
				GameObject g = (GameObject) Instantiate(car, transform.position, transform.rotation);
				g.SetActive(true);
				Destroy(g,40);
			}
		}
	}
}

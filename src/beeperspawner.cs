/*
 * Waits until the main camera's cam component is enabled. It then spawns one of four car prefabs
 * here at a timed gap, and destroys itself after 35 spawns.
 */
using UnityEngine;

public class beeperspawner : MonoBehaviour {
	float t = 0;
	float gap = 3;
	public int tspawn = 3;
	
	/// <summary>
	/// Static, so the flag is shared by all spawners. Start clears it while cam is disabled, and
	/// Update sets it once cam turns on.
	/// </summary>
	public static bool Spawn;
	
	public GameObject spawncar;
	public GameObject spawncar2;
	public GameObject spawncar3;
	public GameObject spawncar4;
	
	int count = 0;
	// Use this for initialization
	void Start () {
		if(!Camera.main.GetComponent<cam>().enabled)
		{
			Spawn = false;
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Spawn == false)
		{
			if(Camera.main.GetComponent<cam>().enabled)
			{
				Spawn = true;
			}else{
				return;
			}
		}
		
		t += Time.deltaTime;
		if(t > gap)
		{
			// The gap shrinks by 0.25 per spawn but never drops below tspawn. With the defaults, 3
			// - 0.25 = 2.75 is clamped back to 3.
			gap -= 0.25f;
			if(gap < tspawn)
			{
				gap = tspawn;
			}
			// r is 0 to 3. A value of 0 keeps the first prefab.
			int r = Random.Range(0,4);
			GameObject prefab = spawncar;
			if(r == 1)
			{
				prefab = spawncar2;
			}
			
			if(r == 2)
			{
				prefab = spawncar3;
			}
			
			if(r == 3)
			{
				prefab = spawncar4;
			}
			
			GameObject g = (GameObject) Instantiate(prefab, 
				transform.position, transform.rotation);
			
			g.SetActive(true);
			
			t = 0;
			count++;
			
			if(count >= 35)
			{
				Destroy(gameObject);
			}
		}
	}
}

using UnityEngine;

public class SpawnStuff : MonoBehaviour {
	
	public int SpawnValue;
	GameObject spawnObj;
	// Use this for initialization
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other){
		// Needs an object tagged "Effects"; any trigger contact spawns the effect and removes this
		// object.
		spawnObj = GameObject.FindGameObjectWithTag("Effects").GetComponent<EffectCollection>().GetObject(SpawnValue);
		
		GameObject e = (GameObject)Instantiate(spawnObj);
		
		e.transform.position = transform.position;
		
		Destroy(gameObject);
	}

}

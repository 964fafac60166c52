using UnityEngine;

public class mail : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spawns a BrickExplosion copy every frame while enabled; the copy is not kept.
		GameObject go = Instantiate(EffectCollection.BrickExplosion) as GameObject;
	}
}

/*
 * Pays one fare unit when a collider with a drive on its rigidbody enters: the parent is removed
 * and a brick burst tinted with the coin's material is spawned.
 */
using UnityEngine;

public class coin : MonoBehaviour {

	bool spent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		// Destroy only happens at the end of the frame, and trigger messages still reach disabled
		// scripts, so spent stops a second payout.
		if(other.attachedRigidbody.gameObject.GetComponent<drive>() != null && spent == false) {
			Destroy(this.transform.parent.gameObject);
			bussounds.main.PlaySound("CoinSound");
			fare.main.ForceAddFare(1);
			GameObject go = Instantiate(EffectCollection.BrickExplosion) as GameObject;
			go.transform.position = this.transform.position;
			go.renderer.material = this.renderer.material;
			this.enabled = false;
			spent = true;
		}
	}
}

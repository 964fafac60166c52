/*
 * Trigger on a bus part that wrecks and scores what it touches. Objects tagged Destroyable are
 * removed with a burst, a rocks sound and a 50 fare bonus. Other rigidbodies are knocked loose and
 * scored once, and tags and names pick the effects and sounds. Fare goes through
 * fare.AddFairMultiTest with this collider, and each hit shakes the owning bus through Rumble.
 */
using UnityEngine;

public class destroy : MonoBehaviour {

	mdrive1 md;
	drive d;

	// Use this for initialization
	void Start () {
		// md is only set when the bus is an mdrive1; otherwise Rumble falls back to the drive on
		// this collider's rigidbody.
		md = gameObject.GetComponentInParent<mdrive1>();
		if(md == null) {
			transform.parent.GetComponentInParent<mdrive1>();
		}
		d = collider.attachedRigidbody.gameObject.GetComponent<drive>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider other) {

		if(other.gameObject.CompareTag("Destroyable")) {

			checkName(other.gameObject.name);

			GameObject go = Instantiate(EffectCollection.BrickExplosion) as GameObject;
			go.transform.position = other.gameObject.transform.position;
			go.transform.rotation = other.gameObject.transform.rotation;
			go.GetComponent<ParticleSystem>().renderer.material = other.renderer.material;

			// Random.Range with int bounds excludes the upper bound, so this plays rocks1 or
			// rocks2.
			bussounds.main.PlaySound("rocks" + Random.Range(1,3),other.transform.position);

			fare.AddFairMultiTest(50,this.collider);

			Destroy (go,5);
			Destroy(other.gameObject);
			Rumble(0.1f);
		} else {
			// Adding PlayerObj marks the body as scored, so each loose object pays 5 only on its
			// first hit. Kinematic bodies are made dynamic so they can be knocked around.
			if(other.rigidbody != null && other.gameObject.GetComponent<PlayerObj>()== null) {
				if(other.rigidbody.isKinematic) {
					other.rigidbody.isKinematic = false;
				}
				other.gameObject.AddComponent<PlayerObj>();
				fare.AddFairMultiTest(5,this.collider);

			}

			// Hitting another mdrive1 bus plays one of metal 1 to metal 3 at this part's position.
			if(other.attachedRigidbody!=null && other.attachedRigidbody.gameObject.GetComponent<mdrive1>() != null) {
				bussounds.main.PlaySound("metal " +Random.Range(1,4),transform.position);
			} 

			if(other.name.Contains("Mail")) {
				GameObject effect = Instantiate(EffectCollection.MailExplosion,other.transform.position,Quaternion.identity) as GameObject;
				effect.SetActive(true);
				Destroy(effect,5);
			}

			if(other.name.Contains("dumpster")) {
				GameObject effect = Instantiate(EffectCollection.DumpExplosion,other.transform.position,Quaternion.identity) as GameObject;
				effect.SetActive(true);
				Destroy(effect,5);
			}

			if(other.tag =="metal") {
				bussounds.main.PlaySound(other.gameObject.tag + " " + Random.Range(1,4),other.transform.position);
			} 
			if(other.tag =="wood") {
				bussounds.main.PlaySound(other.gameObject.tag+ " " + Random.Range(1,4), other.transform.position);
			} 
			if(other.tag == "crash") {
				bussounds.main.PlaySound(other.gameObject.tag +  Random.Range(1,3) , other.transform.position);
			}
			if(other.tag == "rocks") {
				bussounds.main.PlaySound(other.gameObject.tag +  Random.Range(1,3), other.transform.position);
			} else {
				bussounds.main.PlaySound(other.gameObject.tag , other.transform.position);
			}
			Rumble(0.2f);
		}
	}

	/// <summary>
	/// Ceilings pay an extra 100 on top of the 50 every Destroyable pays.
	/// </summary>
	void checkName(string s) {
		if(s.Contains("ceiling")) {
			fare.AddFairMultiTest(100,this.collider);
		}
	}

	void Rumble(float amount) {
		if(md != null) {
			md.Rumble(amount);
		} else {
			d.Rumble(amount);
		}
	}
}

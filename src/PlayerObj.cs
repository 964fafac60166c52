/*
 * Spreads a temporary "Player" tag by collision. Start retags the object and any child colliders
 * with listed tags. Each hit on another non-Destroyable rigidbody adds this component to that
 * object and adds fare. Each hit also plays a sound named from the other object's tag. Once the
 * object nearly stops, it restores the tags and removes this component.
 */
using UnityEngine;

public class PlayerObj : MonoBehaviour {
	
	string oldTag = "Untagged";
	// Use this for initialization
	void Start () {
		// Membership is a substring test on this string, so a tag counts if it appears anywhere
		// inside it.
		string specialSoundTags = "Untagged metal wood rocks crash";
		oldTag = gameObject.tag;
		gameObject.tag = "Player";
		
		Collider[] cols = GetComponentsInChildren<Collider>();
		
		foreach(Collider col in cols)
		{
			if(specialSoundTags.Contains(col.tag))
			{
				col.tag = "Player";
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Below about 0.32 speed (0.32² ≈ 0.1), the object and every child collider still tagged
		// Player get the root's saved tag back.
		if( rigidbody.velocity.sqrMagnitude < 0.1f)
		{
			
			gameObject.tag = oldTag;
			Collider[] cols = GetComponentsInChildren<Collider>();
			
			foreach(Collider col in cols)
			{
				if(col.tag == "Player")
				{
					col.tag = oldTag;
				}
			}
			
			
			Destroy(this);
		}
	}
	
	void OnCollisionEnter(Collision other)
	{
		// Objects that already carry this component, or that have no rigidbody, are ignored
		// entirely.
		if(other.gameObject.GetComponent<PlayerObj>() == null && other.rigidbody != null)
		{
			if(!other.gameObject.CompareTag("Destroyable") && other.gameObject.GetComponent<PlayerObj>() == null)
			{
				other.gameObject.AddComponent<PlayerObj>();
				
				fare.main.AddFair(5);
			}
			
			
			if(other.gameObject.tag == "metal")
			{
				// The sound name is the tag, a space and 1 to 3. Crash uses no space and 1 to 2.
				// Any other tag plays the bare tag name.
				bussounds.main.PlaySound(other.gameObject.tag+" "+Random.Range(1,4), other.transform.position);
			}
			else if(other.gameObject.tag == "wood")
			{
				bussounds.main.PlaySound(other.gameObject.tag+" "+Random.Range(1,4), other.transform.position);
			}
			else if(other.gameObject.tag == "rocks")
			{
				bussounds.main.PlaySound(other.gameObject.tag+" "+Random.Range(1,4), other.transform.position);
			}
			
			else if(other.gameObject.tag == "crash")
			{
				bussounds.main.PlaySound(other.gameObject.tag+""+Random.Range(1,3), other.transform.position);
			}else{
				bussounds.main.PlaySound(other.gameObject.tag, other.transform.position);
			}
		}
	}

}

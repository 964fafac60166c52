/*
 * When a collider whose rigidbody holds a drive touches this piece, it deals HP as boss damage,
 * plays two sounds, spawns an optional explosion under the same parent and destroys itself.
 */
using UnityEngine;

public class bosspiece : MonoBehaviour {
	public int HP = 45;
	
	public GameObject explosion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody.gameObject.GetComponent<drive>()!=null)
		{
			bosshealth.main.Damage(HP);
			bussounds.main.PlaySound("metal2D");
			bussounds.main.PlaySound("rocks1",transform.position);
			if (explosion!=null)
			{
				GameObject g = Instantiate(explosion) as GameObject;
				g.transform.position=transform.position;
				g.transform.parent=transform.parent;
				g.SetActive(true);
			}
			Destroy(gameObject);
		}
	}
}

/*
 * Cash pickup: when a body with a drive component hits it, it adds cashola through
 * fare.main.ForceAddFare, plays a sound and spawns a money explosion that is removed after 5
 * seconds.
 */
using UnityEngine;

public class money : MonoBehaviour {
	public int cashola = 5000;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.GetComponent<drive>() != null)
		{
			fare.main.ForceAddFare(cashola);
			bussounds.main.PlaySound("papers");
			GameObject g = Instantiate(EffectCollection.MoneyExplosion,transform.position,Quaternion.identity) as GameObject;
			// Amounts of 100000 or more get two explosions at double scale.
			if (cashola >= 100000)
			{
				g.transform.localScale*=2;
				GameObject h = Instantiate(EffectCollection.MoneyExplosion,transform.position,Quaternion.identity) as GameObject;
				h.transform.localScale*=2;
				Destroy(h,5);			
			}
			Destroy(g,5);
			Destroy(gameObject);
		}
	}
}

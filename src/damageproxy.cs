using UnityEngine;

/// <summary>
/// Each contact with an object whose name contains "ceiling" takes 2 hp off the boss.
/// </summary>
public class damageproxy : MonoBehaviour {
	static int hp = 100;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.name.Contains ("ceiling"))
		{
			bosshealth.main.Damage(2);
		}
	}
	/// <summary>
	/// Trigger colliders count the same as solid ones.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name.Contains ("ceiling"))
		{
			bosshealth.main.Damage(2);
		}
	}
}

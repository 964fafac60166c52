using UnityEngine;

/// <summary>
/// Two seconds after winbox appears, the explosion moves here and the camera follows it.
/// </summary>
public class firework : MonoBehaviour {
	public GameObject winbox;
	public GameObject particleExplosion;
	float timer = 2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (winbox.activeSelf)
		{
			timer -= Time.deltaTime;
			if (timer < 0)
			{
				particleExplosion.transform.position=transform.position;
				particleExplosion.SetActive(true);
				Camera.main.GetComponent<cam>().target=particleExplosion.transform;
				Destroy(gameObject);
			}
		}
	}
}

/*
 * On contact with a rigidbody carrying a drive, spawns its explosion and a detached copy of
 * loadafterwin, enables the win screen with that copy as its follow-up object, marks the win as
 * secret and destroys itself.
 */
using UnityEngine;

public class star : MonoBehaviour {
	public GameObject explosion;
	public winui wui;
	public GameObject loadafterwin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody!=null && other.attachedRigidbody.gameObject.GetComponent<drive>() != null)
		{
			GameObject g = Instantiate(explosion) as GameObject;
			g.transform.parent = null;
			g.transform.position = transform.position;
			g.SetActive(true);
			GameObject g2 = Instantiate(loadafterwin) as GameObject;
			g2.transform.parent=null;
			wui.enabled=true;
			wui.activateAfterWin=g2;
			bussounds.main.PlaySound("lil whiz");
			wui.SecretWin();
			Destroy(gameObject);
		}
	}
}

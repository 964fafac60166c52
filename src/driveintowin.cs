using UnityEngine;

/// <summary>
/// Wins when a rigidbody carrying drive enters this trigger.
/// </summary>
public class driveintowin : MonoBehaviour {
	public winui wui;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody.gameObject.GetComponent<drive>() != null)
		{
			wui.enabled=true;
			enabled=false;
		}
	}
}

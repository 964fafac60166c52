/*
 * Destroys any rigidbody whose object name contains "car" when it enters this trigger, and lowers
 * the shared beep counter once per car.
 */
using UnityEngine;

public class beeperctr : MonoBehaviour {
	
	int n = 0;
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void OnTriggerEnter(Collider other)
	{
		if( other.attachedRigidbody != null && 
		   other.attachedRigidbody.gameObject.name.Contains("car") )
		{
			GameObject.Destroy(other.attachedRigidbody.gameObject);
			
			// n counts only the removals made by this instance.
			Debug.Log(++n);
			beepgui.main.beeps--;
		}
	}
}

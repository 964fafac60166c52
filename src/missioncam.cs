using UnityEngine;

public class missioncam : MonoBehaviour {
	
	public Vector3 FocusPoint;
	public Transform FocusObj;
	
	public float rotSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(FocusObj == null)
			transform.LookAt(FocusPoint);
		else
			transform.LookAt(FocusObj.transform.position);
		
		
		// Moving sideways while looking at the focus circles it.
		transform.Translate(rotSpeed,0,0);
		
	}
}

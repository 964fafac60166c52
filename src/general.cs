using UnityEngine;

/// <summary>
/// A plain mission loss: the camera's target falls below y -50.
/// </summary>
public class general : MonoBehaviour {
	public loseui loserz;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.main.GetComponent<cam>().target!=null)
		{
			if (Camera.main.GetComponent<cam>().target.transform.position.y < -50)
			{
				loserz.enabled=true;
				enabled=false;
			}
		}
	}
}

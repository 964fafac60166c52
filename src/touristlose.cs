/*
 * Fails the level when the camera target falls below y -50, or when the static LoseCtr, reset to
 * 12 in Start, reaches zero, in which case it forces the tourist message.
 */
using UnityEngine;

public class touristlose : MonoBehaviour {
	public loseui loserz;
	public static int LoseCtr;
	// Use this for initialization
	void Start () {
		LoseCtr = 12;
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.main.GetComponent<cam>().target!=null &&
			Camera.main.GetComponent<cam>().target.transform.position.y < -50)
		{
			loserz.enabled=true;
			enabled=false;
		}
		else if (LoseCtr <= 0)
		{
			loserz.enabled=true;
			loserz.forceText=true;
			loserz.tm.text="NO MORE TOURISTS";
			enabled = false;
		}
	}
}

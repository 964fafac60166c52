using UnityEngine;

/// <summary>
/// The boss mission is lost by falling below y -50 or by the clock running out.
/// </summary>
public class bosslose : MonoBehaviour {
	public loseui loserz;
	public missionclock clocko;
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
				// Disabling itself keeps the lose screen from being triggered again.
				enabled=false;
			}
		}
		if (clocko.timeout) {
			loserz.enabled=true;
			enabled=false;
		}
	}
}

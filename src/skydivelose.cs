using UnityEngine;

/// <summary>
/// After entering the trigger, the bus must be on the ground within 0.5 s or the mission is lost.
/// </summary>
public class skydivelose : MonoBehaviour {
	public loseui loserz;
	bool checking;
	drive d;
	float timer = 0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (checking) {
			timer -= Time.deltaTime;
			if (timer < 0 && !d.IsOnGround)
			{
				loserz.enabled=true;
				loserz.forceText=true;
				loserz.tm.text = "LAND BETTER";
				enabled=false;
			}
			else if (timer < 0) checking = false; // Landed in time: the check is over.
		}
		// A fall below y -50 loses the mission as well.
		if (Camera.main.GetComponent<cam>().target!=null)
		{
			if (Camera.main.GetComponent<cam>().target.transform.position.y < -50)
			{
				loserz.enabled=true;
				enabled=false;
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		drive entered = other.attachedRigidbody.GetComponent<drive>();
		if (entered != null)
		{
			d = entered;
			checking = true;
		}
	}
}

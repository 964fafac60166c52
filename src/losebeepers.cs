using UnityEngine;

/// <summary>
/// Loses the mission on falling below y -50, or on being stuck.
/// </summary>
public class losebeepers : MonoBehaviour {
	public loseui loserz;
	float idle; // Stillness counted in physics steps of time, not frames, so the frame rate does not change it.
	float tempKill;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Transform t = Camera.main.GetComponent<cam>().target;
		if (t!= null)
		{
			// Slow creeping under 1 raises the stillness threshold by up to 0.7. Crawling
			// therefore also counts as idle.
			if (t.rigidbody.velocity.magnitude < 0.3f+tempKill)
			{
				idle += Time.deltaTime / Time.fixedDeltaTime;
			}
			else
			{
				Vector3 vel = t.rigidbody.velocity;
				if (vel.magnitude < 1 && tempKill < 0.7f)
				{
					tempKill+=Time.deltaTime/5;
				}
				else
				{
					idle = 0;
					tempKill=0;
				}
				
			}
			if (t.transform.position.y < -50)
			{
				loserz.enabled=true;
				enabled = false;
			}
			else if (idle > 20)
			{
				loserz.enabled=true;
				loserz.tm.text="YOU'RE STUCK";
				loserz.forceText=true;
				enabled = false;
				t.GetComponent<drive>().Motor=0;
			}
		}
	}
}

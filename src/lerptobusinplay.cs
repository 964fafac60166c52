/*
 * Intro flight: puts the main camera here facing origview. Each physics step it then turns and
 * moves the camera toward a point 12 back and 4 up from goalview, at a rate that grows with t.
 * When timeuntil runs out, or on Jump after three steps, it enables cam, makes the target's drive
 * controllable and destroys itself.
 */
using UnityEngine;

public class lerptobusinplay : MonoBehaviour {
	
	public Transform origview;
	
	public Transform goalview;
		
	public float lerpup = 0.7f;
	public float timeuntil = 3;
	
	float t = 0;
	int delay = 3;
	
	void Start () {
		
		Camera.main.transform.position = transform.position;
		Camera.main.transform.LookAt(origview);
	}
	
	void FixedUpdate () {
		// While t < 1 both increments apply, so t climbs faster early on. Both divide by the
		// shrinking timeuntil, so the steps grow as the countdown nears zero.
		if(t < 1)
			t += Time.fixedDeltaTime/(timeuntil*2);
		
		
		if(t < 3)
			t += Time.fixedDeltaTime/(timeuntil);
			
		
		
		// Jump is ignored until three physics steps have passed.
		if(delay > 0)
			delay--;
		
		Vector3 goal =  goalview.position + Vector3.back*12 + Vector3.up*4;
		
		// Example: with t = 1, a 0.02 step and lerpup 0.7, each step closes about 2.9% of the
		// remaining gap.
		Camera.main.transform.forward = Vector3.Slerp(Camera.main.transform.forward , (goalview.transform.position - Camera.main.transform.position).normalized , t*(Time.fixedDeltaTime/lerpup) ); 
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, goal, t*(Time.fixedDeltaTime/lerpup));
		
		timeuntil -= Time.fixedDeltaTime;
		
		if(timeuntil <= 0)
		{	
			cam c = Camera.main.GetComponent<cam>();
			c.enabled = true;
			c.target.GetComponent<drive>().Controllable = true;
			
			Destroy(gameObject);
		}
	}
	
	void Update()
	{
		if(Input.GetButton("Fire1"))
		{
			// Holding Fire1 reloads the last world instead of starting play.
			Application.LoadLevel(ProgressController.WorldName(ProgressController.LastWorld));
		}else if(delay <= 0 && Input.GetButtonDown("Jump")){
			cam c = Camera.main.GetComponent<cam>();
			c.enabled = true;
			c.target.GetComponent<drive>().Controllable = true;
			
			Destroy(gameObject);
		}
	}
}

/*
 * A follow camera that trails its target at a stored horizontal distance and vertical offset,
 * always looking at it. Start and both setCam methods compute offset and distance from fup and
 * fback. FixedUpdate reuses those values to drag the camera after the target, optionally only
 * inside x/z bounds. FixedUpdate also widens the field of view while the target's drive is
 * boosting. setCam eases toward new height and back values each call, while setCamImmediate jumps
 * to them.
 */
using UnityEngine;

public class cam : MonoBehaviour {
	
	Vector3 offset;
	public Transform target;
	
	float distance;
	
	public float xMax = 300f;
	public float xMin = -300f;
	public float zMax = 300f;
	public float zMin = -300f;
	
	public bool restricted = false;
	
	public float fback = 12;
	public float fup = 4;
	
	bool lerp = false;
	
	float addFOV = 0;
	float origFOV = 0;
	
	public void setCam(float up, float back)
	{
		// Exponential easing: each call moves fup a deltaTime/1.5 share of the way toward up. At
		// 60 fps that is about 1.1% per call.
		fup = up*Time.deltaTime/1.5f+fup*(1-Time.deltaTime/1.5f);
		fback = back*Time.deltaTime/1.5f+fback*(1-Time.deltaTime/1.5f);
		
		// Measures from world back here, while Start measures from behind the target's facing.
		transform.position = target.position + Vector3.back*fback+Vector3.up*fup;	
		offset = target.position - transform.position;
		distance = new Vector2(offset.x, offset.z).magnitude;
		
		Vector2 d1 = new Vector2(target.position.x, target.position.z);
		Vector2 d2 = new Vector2(transform.position.x, transform.position.z);
		Vector2 diff = (d1-d2);
		diff = diff.normalized*distance;
		
		transform.position = new Vector3(target.position.x - diff.x, target.position.y - offset.y, target.position.z - diff.y);
		transform.LookAt(target.position);
	}
	
	void Start () {
		// The initial spot is fback behind the target's facing and fup above.
		transform.position = target.position + -target.forward*fback+Vector3.up*fup;
		
		offset = target.position - transform.position;
		
		Debug.Log(""+camera.fieldOfView);
		origFOV = camera.fieldOfView;
		
		distance = new Vector2(offset.x, offset.z).magnitude;
		
		Vector2 d1 = new Vector2(target.position.x, target.position.z);
		Vector2 d2 = new Vector2(transform.position.x, transform.position.z);
		Vector2 diff = (d1-d2);
		diff = diff.normalized*distance;
		
		transform.position = new Vector3(target.position.x - diff.x, target.position.y - offset.y, target.position.z - diff.y);
		transform.LookAt(target.position);
	}
	
	void Update () {
		// Read each frame: FixedUpdate may miss GetKeyDown frames.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();		
		}
	}
	
	void FixedUpdate () {
		// The camera moves only if unrestricted, if the target is strictly inside the bounds, or
		// if the target's name contains GROUND. Otherwise it holds its place but still turns
		// toward the target.
		bool norestrictip = false;
		if(restricted)
		{
			if(target.position.x < xMax && 
			   target.position.x > xMin && 
		   	   target.position.z < zMax && 
		       target.position.z > zMin)
			{
				norestrictip = true;
			}
			
			if(!norestrictip && target.gameObject.name.Contains("GROUND"))
			{
				norestrictip = true;
			}
		}
		
		if(norestrictip || !restricted)
		{
			Vector2 d1 = new Vector2(target.position.x, target.position.z);
			Vector2 d2 = new Vector2(transform.position.x, transform.position.z);
			Vector2 diff = (d1-d2);
			// Keeps the current bearing from target to camera and only resets the gap. The camera
			// therefore swings round gradually as the target drags it, rather than turning with
			// it.
			diff = diff.normalized*distance;
			
			if(lerp)
			{
				transform.position = Vector3.Lerp(transform.position, new Vector3(target.position.x - diff.x, target.position.y - offset.y, target.position.z - diff.y), 0.05f);
			}else{
				transform.position = new Vector3(target.position.x - diff.x, target.position.y - offset.y, target.position.z - diff.y);
			}
		}
		
		transform.LookAt(target.position);
		
		#region shitty nitro cam
		drive parentdrive = target.gameObject.GetComponent<drive>();
		
		if(parentdrive != null)
		{
			// The field of view changes by 25 degrees per second. Growth stops at boostMotor/2.3,
			// but shrinking starts only once boostMotor drops below addFOV. For boostMotor 10, it
			// grows to about 4.35 and holds.
			float faddrate = Time.fixedDeltaTime*25; 
			if(parentdrive.boostMotor > 0 && addFOV < parentdrive.boostMotor/2.3f)
			{
				addFOV += faddrate;
			}else if(parentdrive.boostMotor < addFOV && 
			   	     addFOV > 0)
			{
				addFOV -= faddrate;
			}
			
			if(addFOV > 20)
			{
				addFOV = 20;
			}
		}
		
		// Applied every step, even without a drive, so the view stays at origFOV plus the last
		// addFOV.
		camera.fieldOfView = origFOV + addFOV;
		#endregion
	}
	
	public void setCamImmediate(float up, float back)
	{
		fup = up;
		fback = back;
		
		transform.position = target.position + Vector3.back*fback+Vector3.up*fup;	
		offset = target.position - transform.position;
		distance = new Vector2(offset.x, offset.z).magnitude;
		Vector2 d1 = new Vector2(target.position.x, target.position.z);
		Vector2 d2 = new Vector2(transform.position.x, transform.position.z);
		Vector2 diff = (d1-d2);
		diff = diff.normalized*distance;
		
		transform.position = new Vector3(target.position.x - diff.x, target.position.y - offset.y, target.position.z - diff.y);
		transform.LookAt(target.position);
	}
}

/*
 * Each frame, maps the tracked transform's world x/z onto this arrow's local x/y. The mapping uses
 * the parent's mapedges bounds, a 10-unit square centred at 0, with values clamped to ±5. The
 * arrow is also turned by the negated yaw of the tracked transform.
 */
using UnityEngine;

public class minimaparrow : MonoBehaviour {
	
	public Transform busmap;
	
	mapedges medges;
	Vector2 center;
	Vector2 scale;
	// Use this for initialization
	void Start ()
	{
		medges = transform.parent.gameObject.GetComponent<mapedges>();
		// Bound sums are halved just below to give the map's centre. The differences give its
		// world width and depth.
		center = new Vector2(medges.xMax+medges.xMin, medges.yMax+medges.yMin);
		center /= 2;
		scale = new Vector2(medges.xMax-medges.xMin, medges.yMax-medges.yMin);
		Debug.Log(center);
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 newposition = new Vector3(busmap.position.x - center.x, busmap.position.z - center.y, 0);
		// Example: xMin -100 and xMax 100 give centre 0 and scale 200, so a bus at x 50 maps to 50
		// × 10 / 200 = 2.5.
		newposition.x = newposition.x*(10/scale.x);
		newposition.y = newposition.y*(10/scale.y);
		
		if(newposition.x < -5)
		{
			newposition.x = -5;
		}else if(newposition.x > 5){
			newposition.x = 5;
		}
		
		if(newposition.y < -5)
		{
			newposition.y = -5;
		}else if(newposition.y > 5){
			newposition.y = 5;
		}
		
		newposition.z = transform.localPosition.z;
		
		transform.localPosition	= newposition;
		
		// Resetting first makes the following Rotate absolute, so the z angle always equals minus
		// the bus yaw.
		transform.localRotation = Quaternion.identity;
		float zrot = -busmap.rotation.eulerAngles.y;
		
		
		transform.Rotate(0,0,zrot);
	}
}

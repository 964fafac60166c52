/*
 * Turns a gauge needle from a rigidbody's speed, capped at 115 and averaged over the last 40 OnGUI
 * calls; the average is also published in the static smoothspeed.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode()]
public class mph : MonoBehaviour {
	public Rigidbody r;
	public GUIRotatable guir;
	public static float smoothspeed = 50;
	float avetot;
	float width = 320;
	float height = 240;
	public float wOffset = 1;
	Queue vq = new Queue();
	// Use this for initialization
	void Start () {
	
	}
	void OnGUI()
	{
		float sx = Screen.width/width;
		float sy = Screen.height/height;
		float s = r.velocity.magnitude;
		if (s > 115) s = 115;
		vq.Enqueue (s);
		avetot += s;
		if (vq.Count>40) {
			avetot -= (float) vq.Dequeue();
		}
		smoothspeed = avetot/vq.Count;
		// Maps the average to an angle: 0 gives -135 and 115 gives about 146.75.
		guir.angle = -135+2.45f*avetot/vq.Count;
		guir.SetScale (sx*wOffset,sy);
	}
}

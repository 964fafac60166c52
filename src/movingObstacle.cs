/*
 * Moves the object back and forth along direction, up to amount on either side of its start, with
 * dist changing by speed per second in physics steps.
 */
using UnityEngine;

public class movingObstacle : MonoBehaviour {
	public Vector3 direction;
	public float speed = 1;
	bool reverse;
	public float amount=20;
	public float dist;
	Vector3 origpos;
	// Use this for initialization
	void Start () {
		origpos=transform.position;
	}
	void FixedUpdate()
	{
		transform.position = origpos + direction*dist;
		if (reverse) {
			dist-=Time.fixedDeltaTime*speed;
			if (dist<-amount)
				reverse=false;
		}
		else {
			dist+=Time.fixedDeltaTime*speed;
			if (dist>amount)
				reverse=true;
		}
	}
}

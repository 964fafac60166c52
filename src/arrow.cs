using UnityEngine;

public class arrow : MonoBehaviour {

	public float v;
	float roto;
	Vector3 origt;

	// Use this for initialization
	void Start () {
		origt = transform.localPosition;
	}

	// Update is called once per frame
	void Update () {
		// Bobs along its up axis with amplitude v, one cycle per 2π seconds; roto wraps to keep
		// the sine input small.
		roto += Time.deltaTime;
		roto %= Mathf.PI * 2;
		transform.localPosition = origt + transform.up * v * Mathf.Sin(roto);
	}
}

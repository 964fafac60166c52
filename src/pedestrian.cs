/*
 * Turns the sprite toward the main camera around the vertical axis only. It picks a front, left,
 * right or back sprite from which diagonal quadrant it faces.
 */
using UnityEngine;

public class pedestrian : MonoBehaviour {
    
    public Sprite left;
    public Sprite right;
    public Sprite forward;
    public Sprite back;

    public Vector3 direction; //for walking around only... maybe
    private SpriteRenderer sr;

    /// <summary>
    /// Unit diagonals 45 degrees to the left and right of world forward; their two dot products
    /// split facings into four 90-degree quadrants.
    /// </summary>
    public static Vector3 fl = new Vector3(-0.7071068f, 0f, 0.7071068f);
    public static Vector3 fr = new Vector3(0.7071068f, 0f, 0.7071068f);

	// Use this for initialization
	void Start () {
        direction = Vector3.forward;
        sr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        // LookAt comes first so transform.forward points at the camera for the dot tests; the tilt
        // is cleared and applied at the end so the sprite stays upright.
        transform.LookAt(Camera.main.transform.position);
        Vector3 r = transform.rotation.eulerAngles;
        r.x = 0f;
        r.z = 0f;

        float inFl = Vector3.Dot(transform.forward, fl);
        float inFr = Vector3.Dot(transform.forward, fr);

        // Example: facing +X gives inFl -0.707 and inFr 0.707, so the left sprite is chosen.
        if (inFl > 0 && inFr > 0)
        {
            sr.sprite = forward;
        }
        else if (inFl < 0 && inFr > 0)
        {
            sr.sprite = left;
        }
        else if (inFl > 0 && inFr < 0)
        {
            sr.sprite = right;
        }
        else
        {
            sr.sprite = back;
        }

        transform.rotation = Quaternion.Euler(r);
	}
}

/*
 * A bumper that pushes any rigidbody in its trigger straight away from its centre, on entry and on
 * every physics step while inside. The force is mass times power, so every body gets the same
 * acceleration. Entry also drops the slammer and raises it again, and plays a random pinball
 * sound.
 */
using UnityEngine;

public class simplebumper : MonoBehaviour {

    public bool dangerous;
    public GameObject slammer;
    /// <summary>
    /// slam then rise form a two-step motion: down at 50 units/s until local y is 0 or less, then
    /// up until 0.2 or more.
    /// </summary>
    private bool slam;
    private bool rise;

    public float power = 100000f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (slam)
        {
            slammer.transform.Translate(Vector3.down * Time.deltaTime * 50);
            Vector3 pos = slammer.transform.localPosition;
            if (pos.y <= 0)
            {
                slam = false;
                rise = true;
            }
        }
        else if (rise)
        {
            slammer.transform.Translate(Vector3.up * Time.deltaTime * 50);
            if (slammer.transform.localPosition.y >= 0.2f)
            {
                rise = false;
            }
        }
	}

    void OnTriggerEnter(Collider other)
    {
        float powerAmt = other.attachedRigidbody.mass * power;
        if (dangerous)
        {
            // The dangerous version pushes at a point one unit past the object's origin in the
            // push direction; if that is off the centre of mass, it also spins the object.
            other.attachedRigidbody.AddForceAtPosition((other.transform.position - transform.position).normalized * powerAmt, other.transform.position + (other.transform.position - transform.position).normalized);
        }
        else
        {
            other.attachedRigidbody.AddForce((other.transform.position - transform.position).normalized * powerAmt);
        }

        slam = true;

        //play sound
        Vector3 tospeaker = Camera.main.transform.position - transform.position;
        // The int overload of Random.Range excludes its maximum, so this picks pinball1 to
        // pinball5; the sound is placed 15 units from the bumper toward the camera.
        bussounds.main.PlaySound("pinball" + Random.Range(1, 6), transform.position + (15f * tospeaker.normalized));
    }

    /// <summary>
    /// Same push every physics step while touching, without a slam or sound.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        float powerAmt = other.attachedRigidbody.mass * power;
        if (dangerous)
        {
            other.attachedRigidbody.AddForceAtPosition((other.transform.position - transform.position).normalized * powerAmt, other.transform.position + (other.transform.position - transform.position).normalized);
        }
        else
        {
            other.attachedRigidbody.AddForce((other.transform.position - transform.position).normalized * powerAmt);
        }
    }
}

/*
 * A rider sprite on a parent vehicle turns to face the camera. It picks one of four sprites by
 * where it faces relative to a shared target point, switching to the WOAH set when the parent
 * tilts. While the tilt is at or past killAngle, health drains with time. When health falls below
 * zero, the rider comes off, gets a Rigidbody and BoxCollider, and lowers touristlose.LoseCtr
 * once.
 */
using UnityEngine;

public class riders : MonoBehaviour {

    public Sprite left;
    public Sprite right;
    public Sprite forward;
    public Sprite back;

    public Sprite WOAHleft;
    public Sprite WOAHright;
    public Sprite WOAHforward;
    public Sprite WOAHback;

    /// <summary>
    /// Static, so every rider uses the same target point.
    /// </summary>
    public static Vector3 target;
    private SpriteRenderer sr;

    private bool killed = false;

    /// <summary>
    /// killAngle is used squared as the limit for the WOAH sprites and unsquared as the limit for
    /// losing health; with 0.7, WOAH shows above 0.49 and health drains from 0.7.
    /// </summary>
    public float killAngle = 0.7f;
    private float sqKillAngle;
    private float fullhp = 0.3f;
    private float health;
    // Use this for initialization
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        sqKillAngle = killAngle * killAngle;

        // Full health grows with killAngle: 0.3 + 3 * 0.7 = 2.4 seconds of tilt.
        fullhp += 3f * killAngle;

        health = fullhp;
    }

    // Update is called once per frame
    void Update()
    {
        if (!killed)
        {
            Vector3 toTarg = target - transform.position;
            toTarg.y = 0;
            toTarg.Normalize();

            // The flat direction to the target, turned 45 degrees each way, splits facings into
            // quadrants around the target.
            Vector3 perpltarg = (Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, -45, 0), Vector3.one) * toTarg);
            Vector3 perprtarg = (Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 45, 0), Vector3.one) * toTarg);

            // The up hint is halfway between the parent's up and world up, so the sprite leans
            // partly with the vehicle.
            transform.LookAt(Camera.main.transform.position, (transform.parent.up + Vector3.up) / 2);

            // 1 minus the cosine of the parent's tilt: 0 upright, 1 on its side, 2 upside down.
            float dotup = 1f - Vector3.Dot(transform.parent.up, Vector3.up);

            float inFl = Vector3.Dot(transform.forward, perpltarg);
            float inFr = Vector3.Dot(transform.forward, perprtarg);

            if (dotup > sqKillAngle)
            {
                if (inFl > 0 && inFr > 0)
                {
                    sr.sprite = WOAHforward;
                }
                else if (inFl < 0 && inFr > 0)
                {
                    sr.sprite = WOAHleft;
                }
                else if (inFl > 0 && inFr < 0)
                {
                    sr.sprite = WOAHright;
                }
                else
                {
                    sr.sprite = WOAHback;
                }
            }
            else
            {
                if (inFl > 0 && inFr > 0)
                {
                    sr.sprite = forward;
                }
                else
                    if (inFl < 0 && inFr > 0)
                    {
                        sr.sprite = left;
                    }
                    else
                        if (inFl > 0 && inFr < 0)
                        {
                            sr.sprite = right;
                        }
                        else
                        {
                            sr.sprite = back;
                        }
            }

            if (dotup >= killAngle)
            {
                // Health does not come back when the vehicle rights itself.
                health -= Time.deltaTime;
            }

            if (health < 0f)
            {
                //killed
                transform.parent = null;
                killed = true;
                gameObject.AddComponent<Rigidbody>();
                gameObject.AddComponent<BoxCollider>();
                touristlose.LoseCtr--;
            }
        }
        else
        {
            // After coming off, the rider keeps facing the camera, using its own up.
            transform.LookAt(Camera.main.transform.position, transform.up);
        }
    }
}

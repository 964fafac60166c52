/*
 * Drives an AI vehicle that holds its speed inside a band, plays one of the horn sounds at random
 * intervals and steers its two "turnWheel" wheels toward a goal direction. When GoalTransform is
 * set, the goal is recomputed from it every physics step. Otherwise the goal is taken from the
 * goaldirection of any beeperturn trigger the vehicle enters. Start must run first, because it
 * collects the wheel colliders and the two steering wheels that FixedUpdate reads.
 */
using System.Collections;
using UnityEngine;
using XInputDotNetPure;

public class LittleBeeperMovement : MonoBehaviour {
    ArrayList wheels;
    private beeperturn currentturn = null;
    public float Motor = 4;
    /// <summary>
    /// The first and second WheelCollider tagged "turnWheel", in the order GetComponentsInChildren
    /// returns them; these are the only wheels FixedUpdate steers.
    /// </summary>
    WheelCollider fl1,fl2;
    Vector3 beeperGoal;
    public Transform GoalTransform;
    public bool noturn = false;
    Vector3 beeperRight;
    public bool upright = false;
    /// <summary>
    /// Seconds left until the next horn; FixedUpdate counts it down and then resets it to a new
    /// random value between 5 and 10.
    /// </summary>
    float beep;
    void Start() {
        beep = Random.Range(5f, 10f);
        currentturn = null;
        rigidbody.velocity = transform.forward * 30f;
        // The center of mass is kept low while all wheels touch the ground; FixedUpdate moves it
        // to the origin whenever they don't.
        rigidbody.centerOfMass = new Vector3(0, -1.7f, 0f);
        wheels = new ArrayList(GetComponentsInChildren<WheelCollider>());
        beeperGoal = transform.forward;
        beeperRight = transform.right;
        foreach (WheelCollider wc in wheels) {
            wc.motorTorque = Motor;
            if (wc.tag == "turnWheel") {
                if (fl1 == null) {
                    fl1 = wc;
                }
                else {
                    fl2 = wc;
                }
            }
        }
        
    }

    void FixedUpdate() {
        beep -= Time.fixedDeltaTime;
        if (beep < 0) {
            // The integer overload of Random.Range excludes its maximum, so the sound name is
            // horn1, horn2 or horn3.
            bussounds.main.PlaySound("horn"+Random.Range(1,4),transform.position);
            beep = Random.Range(5f, 10f);
        }
        int onGround=0;
        float speed = rigidbody.velocity.magnitude;
        foreach (WheelCollider wc in wheels) {
            // This works as a speed band: above 32 the vehicle brakes, below 25 it drives, and in
            // between the torques stay as last set. For example, at speed 28 a vehicle that was
            // braking keeps braking until it drops below 25.
            if (speed > 32f) {
                wc.motorTorque = 0;
                wc.brakeTorque = 2;
            }
            else if (speed < 25) {
                wc.motorTorque = Motor;
                wc.brakeTorque = 0;
            }
            if (wc.isGrounded) {
                onGround++;
            }
        }
        // A count of exactly 4 is needed for the low center of mass, so one wheel in the air is
        // enough to switch. With upright set, equal upward and downward forces applied above and
        // below the body form a torque that turns its local up toward world up.
        if (onGround == 4) {
            rigidbody.centerOfMass = new Vector3(0, -1.7f, 0f);
        }
        else {
            rigidbody.centerOfMass = new Vector3(0f, 0f, 0f);
            if (upright) {
                rigidbody.AddForceAtPosition(Vector3.up*600f,transform.TransformPoint(Vector3.up));
                rigidbody.AddForceAtPosition(Vector3.down*600f, transform.TransformPoint(Vector3.down));
            }
        }
        if (GoalTransform != null) {
            beeperGoal = GoalTransform.position - transform.position;
            beeperRight = new Vector3(-beeperGoal.z, beeperGoal.y, beeperGoal.x);
        }
        {
            // The dot product with the right axis is the sine of the angle to the goal, which is
            // then scaled to a steer angle between -10 and 10 degrees. For example, a goal 30
            // degrees to the right gives 0.5, and so a steer angle of 5.
            float dot = Vector3.Dot(transform.right, beeperGoal.normalized);
            dot *= 10;
            if (!noturn) {
                fl1.steerAngle = dot;
                fl2.steerAngle = dot;
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        // Triggers are ignored while GoalTransform is assigned, and colliders without a beeperturn
        // change nothing.
        if (GoalTransform == null) {
            beeperturn control = other.GetComponent<beeperturn>();
            if (control != null && control != currentturn) {
                beeperGoal = control.goaldirection;
                beeperRight = new Vector3(-beeperGoal.z, beeperGoal.y, beeperGoal.x);
            }
        }
    }
}

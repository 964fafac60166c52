/*
 * Player vehicle controller. Each physics step it steers the "turnWheel" wheels from the
 * Horizontal axis and counts grounded wheels to choose ground handling (forward push, turn assist,
 * optional counterweight) or air handling (camera-relative torque, center of mass easing toward
 * AirCenterOfMass). It then clamps speed to a limit that grows with time and boostMotor. The
 * GameObject is renamed busGROUND or busAIR each step, and the next step reads that name to clear
 * boostMotor on landing. Collisions mark other rigidbodies with PlayerObj and add fare, and Rumble
 * drives controller vibration.
 */
using System.Collections;
using UnityEngine;
using XInputDotNetPure;

public class drive : MonoBehaviour {

    public bool Controllable = true;
    bool onGround=true;
    public float speed;
    public Vector3 GroundCenterOfMass;
    Vector3 prevVel;
    public float Motor = 5;
    public Vector3 AirCenterOfMass = new Vector3(0,-0.2f,0.2f);
    Transform prevTrans;
    public GUIText gui;
    public float TurnHelper = 1.2f;
    /// <summary>
    /// Recomputed every physics step as 50 + timeadd + boostMotor.
    /// </summary>
    float SpeedLimit = 50;
    public float AirControl = 1.4f;
    public GameObject AheadCollider;
    public ArrayList tires;
    public bool counterweight=false;
    public float boostMotor;
    public float divStability = 50;
    public float MySpeed = 50;
    float timeadd;
    public bool SoftTurn = false;
    Vector3 addin = Vector3.zero;
    Vector3 com = Vector3.zero;
    public bool InitForward = true;
    public float turnLimit = 20f;
    /// <summary>
    /// Current vibration strength, clamped to 0..1 and then reduced by fixedDeltaTime on each
    /// Rumble call.
    /// </summary>
    float rumblef;

    public bool IsOnGround {
        get {
            return onGround;
        }
    }

    // Use this for initialization
    void Start() {
        com = GroundCenterOfMass;
        if (InitForward) {
            rigidbody.velocity = Vector3.forward * 50f;
        }
        prevTrans = transform;
        prevVel = rigidbody.velocity;
        tires = new ArrayList();
        foreach (Transform t in transform) {
            if (t.gameObject.name == "BusTire") {
                tires.Add(t);
            }
        }
        if (counterweight) {
            turnLimit = 15f;
            AirControl = 1.8f;
            AirCenterOfMass += Vector3.down;
        }
    }

    void FixedUpdate() {
        // A call with 0 adds nothing, so it only applies the decay and refreshes the gamepad
        // vibration every step.
        Rumble(0);
        // This local shadows the speed field, so this.speed below refers to the inspector value,
        // not the measured speed.
        float speed = rigidbody.velocity.magnitude;
        ArrayList wheels = new ArrayList(GetComponentsInChildren<WheelCollider>());
        onGround = true;
        int grounded = 0;
        foreach (WheelCollider wc in wheels) {

            if (wc.CompareTag("turnWheel") && Controllable) {
                // Soft turning closes a tenth of the remaining gap each step, and both branches do
                // the same thing. For example, with a goal of 20 from 0, the angle goes to 2, then
                // 3.8, then 5.42.
                if (SoftTurn) {
                    float goal = (turnLimit * Input.GetAxis("Horizontal"));
                    float gap = (goal - wc.steerAngle);
                    if (wc.steerAngle < goal) {
                        wc.steerAngle += gap/10;
                    }
                    else if (wc.steerAngle > goal) {
                        wc.steerAngle += gap/10;
                    }
                }
                else {
                    wc.steerAngle = (turnLimit * Input.GetAxis("Horizontal"));
                }
           
            }
            if (wc.isGrounded) {
                grounded++;
            }
            wc.motorTorque = Motor;
        }
        // The vehicle counts as airborne when fewer than two wheels are grounded.
        if (grounded < 2) {
            onGround = false;
        }
        // SoftTurn lasts for only one step unless something sets it again before the next step.
        SoftTurn = false;
        if (onGround) {
            // The name is busAIR only when the previous step ended airborne, so boostMotor is
            // cleared on the first grounded step after a jump.
            if (gameObject.name == "busAIR") {
                boostMotor = 0f;
            }
            gameObject.name = "busGROUND";

            if (rigidbody.velocity.magnitude < SpeedLimit) {
                rigidbody.velocity += transform.forward * 2f;
            }
            if (boostMotor > 0) {
                // This decays by 0.05 per grounded step. Starting from 0.03, it ends at -0.02.
                boostMotor -= 0.05f;
            }
            com = GroundCenterOfMass;
            if (Controllable) {
                // The vehicle is pushed forward in proportion to the size of the steering input,
                // whichever way it turns.
                rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(Input.GetAxis("Horizontal") * TurnHelper * this.speed));
            }
            if (counterweight) {
                float tilt = Vector3.Dot(Vector3.up, transform.right);

                // This uses MySpeed from the previous step. At 50 the center of mass sits 2.6
                // down, and at 150 it sits 2.9 down.
                com = (2.6f + 0.003f*(MySpeed-50))* Vector3.down;
                rigidbody.AddForceAtPosition(transform.right* tilt* 24000,transform.position+transform.up);
            }
        }
        else {
            addin = Vector3.zero;
            // Air control scales with measured speed. At speed 50 and divStability 50, the factor
            // is 1.
            float divs = speed / divStability;
           
            if (Controllable) {
                rigidbody.AddTorque(divs * AirControl * this.speed * Camera.main.transform.TransformDirection(Vector3.back) * Input.GetAxis("Horizontal"));
                rigidbody.AddTorque(divs * AirControl * this.speed * Camera.main.transform.TransformDirection(Vector3.right) * Input.GetAxis("Vertical"));
            }
            // Each step moves the center of mass a fixedDeltaTime fraction of the way toward
            // AirCenterOfMass; at 0.02 that is 2% per step.
            com = Vector3.Lerp(com, AirCenterOfMass, Time.fixedDeltaTime);
        
            gameObject.name = "busAIR";
           

        }
        // The AheadCollider is reset to this object's origin and then placed one physics step
        // ahead along the velocity.
        AheadCollider.transform.localPosition = Vector3.zero;
        AheadCollider.transform.position += rigidbody.velocity * Time.fixedDeltaTime;

        prevVel = rigidbody.velocity;
        if (Controllable) {
            if (Input.GetButton("Fire2")) {
                Application.LoadLevel(Application.loadedLevelName);
            }
            if (Input.GetButton("Fire1")) {
                Application.LoadLevel("intro3");
            }
        }
        // The check uses the speed measured at the start of this step and the limit from the
        // previous step, before that limit is recomputed below.
        if (speed > SpeedLimit) {
            rigidbody.velocity = rigidbody.velocity.normalized * SpeedLimit;
        }
        SpeedLimit = timeadd+50f + boostMotor;
        // This adds half a unit per second, so the limit rises by about 30 per minute.
        timeadd += Time.deltaTime/2;
        foreach (Transform t in tires) {
            t.Rotate(Vector3.forward * speed);
        }
        MySpeed = rigidbody.velocity.magnitude;
        if (IsOnGround) {
            // Pitch is 1 at speed 50 and 1.25 at speed 100.
            audio.pitch = ((MySpeed - 50f) / 200) + 1;
        }
        else {
            audio.pitch = 0.8f;
        }
        rigidbody.centerOfMass = com+addin;
    }

    void OnDrawGizmos() {
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(transform.TransformPoint(rigidbody.centerOfMass), 0.8f);
    }

    public void Rumble(float f) {
        // The input is scaled by the remaining headroom. For example, with rumblef at 0.5,
        // Rumble(0.4) adds 0.2 to give 0.7; the result is then clamped before vibration is set.
        f *= (1 - rumblef);
        rumblef += f;
        if (rumblef > 1) {
            rumblef = 1f;
        }
        if (rumblef < 0) {
            rumblef = 0f;
        }
        if (GamePad.GetState(PlayerIndex.One).IsConnected) {
            GamePad.SetVibration(PlayerIndex.One, rumblef, rumblef);
        }
        rumblef -= Time.fixedDeltaTime;
    }

    void OnCollisionEnter(Collision other) {
        // Other rigidbodies that are Destroyable or already marked with PlayerObj are made
        // non-kinematic here if they were kinematic.
        if (!other.gameObject.CompareTag("Destroyable") && other.gameObject.GetComponent<PlayerObj>()==null && other.rigidbody != null) {
            other.gameObject.AddComponent<PlayerObj>();
            fare.main.AddFair(5);
        }
        else if (other.rigidbody != null && other.rigidbody.isKinematic) {
            other.rigidbody.isKinematic = false;
        }
    }

    void OnDestroy() {
        // Before this call, rumblef is below 1, so the factor (1 - rumblef) stays positive and
        // -100 drives rumblef to 0, which sets the vibration to zero.
        Rumble(-100);
    }

    void OnApplicationQuit() {
        // Quitting is cancelled and the endscreen level is loaded instead.
        Application.CancelQuit();
        Application.LoadLevel("endscreen");
    }
}

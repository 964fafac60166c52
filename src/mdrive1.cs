/*
 * Per-player vehicle controller that runs the same ground and air physics step as drive. Its
 * steering and air-control input come from the controllerSystem on mCam, and air torque is taken
 * relative to mCam. Start caches that controllerSystem and the starting pose. Update calls
 * ResetPos while the controller reports reset, which restores that pose with a 50-unit forward
 * velocity. Rumble adds to the controllerSystem's rumble value instead of driving a gamepad
 * directly.
 */
using System.Collections;
using XInputDotNetPure;
using UnityEngine;

//copy of drive, for multiplayer support. 
public class mdrive1 : MonoBehaviour {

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
    /// <summary>
    /// The base steering limit, which Start lowers to 15 when counterweight is set.
    /// </summary>
    float turnLimit = 20f;
    public Camera mCam;
    public controllerSystem cSystem;
    Vector3 initPos;
    Quaternion initRot;

    public bool IsOnGround {
        get {
            return onGround;
        }
    }

    // Use this for initialization
    void Start() {
        com = GroundCenterOfMass;
        if (InitForward) {
            // The initial velocity points along the vehicle's own forward axis, so it follows the
            // placed orientation.
            rigidbody.velocity = transform.forward * 50f;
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
        // mCam must be assigned before Start, because Update and FixedUpdate read cSystem every
        // frame.
        cSystem = mCam.gameObject.GetComponent<controllerSystem>();
        initPos = transform.position;
        initRot = transform.rotation;
    }

    void Update() {
        // This is polled every frame, so ResetPos repeats for as long as the flag stays true.
        if (cSystem.isResetPressed) {
            ResetPos();
        }
    }

    void FixedUpdate() {
        float speed = rigidbody.velocity.magnitude;
        ArrayList wheels = new ArrayList(GetComponentsInChildren<WheelCollider>());
        onGround = true;
        int grounded = 0;
        foreach (WheelCollider wc in wheels) {

            if (wc.CompareTag("turnWheel") && Controllable) {
                // Soft turning closes a tenth of the gap to turnLimit times HorizInput each step;
                // at an input of 1 and a limit of 20, the angle goes 0, 2, 3.8 and so on.
                if (SoftTurn) {
                    float goal = (turnLimit * cSystem.HorizInput);
                    float gap = (goal - wc.steerAngle);
                    if (wc.steerAngle < goal) {
                        wc.steerAngle += gap/10;
                    }
                    else if (wc.steerAngle > goal) {
                        wc.steerAngle += gap/10;
                    }
                }
                else {
                    wc.steerAngle = (turnLimit * cSystem.HorizInput);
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
        SoftTurn = false;
        if (onGround) {
            // The name read here is the one set on the previous step, so boostMotor clears only on
            // the transition from air to ground.
            if (gameObject.name == "busAIR") {
                boostMotor = 0f;
            }
            gameObject.name = "busGROUND";

            if (rigidbody.velocity.magnitude < SpeedLimit) {
                rigidbody.velocity += transform.forward * 2f;
            }
            if (boostMotor > 0) {
                boostMotor -= 0.05f;
            }
            com = GroundCenterOfMass;
            if (Controllable) {
                rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(cSystem.HorizInput * TurnHelper * this.speed));
            }
            if (counterweight) {
                float tilt = Vector3.Dot(Vector3.up, transform.right);

                // This uses the previous step's MySpeed; at 100 the center of mass sits 2.75 units
                // down.
                com = (2.6f + 0.003f*(MySpeed-50))* Vector3.down;
                rigidbody.AddForceAtPosition(transform.right* tilt* 24000,transform.position+transform.up);
            }
        }
        else {
            addin = Vector3.zero;
            // Air torque scales with speed/divStability, which is 1 at speed 50 with the default
            // of 50.
            float divs = speed / divStability;
           
            if (Controllable) {
                // Air torque is taken relative to this player's camera, so the stick turns the
                // vehicle as seen from that camera.
                rigidbody.AddTorque(divs * AirControl * this.speed * mCam.transform.TransformDirection(Vector3.back) * cSystem.HorizInput);
                rigidbody.AddTorque(divs * AirControl * this.speed * mCam.transform.TransformDirection(Vector3.right) * cSystem.VertInput);
            }
            // Each step moves the center of mass a fixedDeltaTime fraction of the way toward
            // AirCenterOfMass.
            com = Vector3.Lerp(com, AirCenterOfMass, Time.fixedDeltaTime);
        
            gameObject.name = "busAIR";
           

        }
        // The AheadCollider is placed one physics step ahead of the vehicle along its velocity.
        AheadCollider.transform.localPosition = Vector3.zero;
        AheadCollider.transform.position += rigidbody.velocity * Time.fixedDeltaTime;

        prevVel = rigidbody.velocity;
        if (Controllable) {
            if (Input.GetButton("Fire1")) {
                Application.LoadLevel("intro3");
            }
        }
        // The clamp uses the speed measured at the start of this step and the previous step's
        // limit.
        if (speed > SpeedLimit) {
            rigidbody.velocity = rigidbody.velocity.normalized * SpeedLimit;
        }
        // The limit is 50 plus the accumulated time bonus plus any boost, and the time bonus grows
        // by half a unit per second.
        SpeedLimit = timeadd+50f + boostMotor;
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

    void OnCollisionEnter(Collision other) {
        // A new rigidbody that is not Destroyable is marked once with PlayerObj, so later hits
        // with it add no further fare.
        if (!other.gameObject.CompareTag("Destroyable") && other.gameObject.GetComponent<PlayerObj>()==null && other.rigidbody != null) {
            other.gameObject.AddComponent<PlayerObj>();
            fare.main.AddFair(5);
        }
    }

    public void Rumble(float f) {
        // The value accumulates here without any clamping; whatever bounds it is left to
        // controllerSystem.
        cSystem.rumble += f;
    }
    public void ResetPos() {
        transform.position = initPos;
        transform.rotation = initRot;
        rigidbody.angularVelocity = Vector3.zero;
        // The velocity is set after the rotation is restored, so the vehicle restarts along its
        // starting facing at speed 50.
        rigidbody.velocity = transform.forward * 50;
    }
}

using XInputDotNetPure;

/// <summary>
/// Intro camera that swoops from an offset onto the bus, then hands control to the cam component.
/// </summary>
public class skydivecam : UnityEngine.MonoBehaviour {
    float t;
    public UnityEngine.Transform plane, bus;
    UnityEngine.Vector3 v;
    public float timeuntil=3;
    void Start() {
        // The starting offset is 30 up, 75 right and 100 forward of the bus.
        v = UnityEngine.Vector3.up * 30f + UnityEngine.Vector3.right * 75f + UnityEngine.Vector3.forward * 100f;
        UnityEngine.Camera.main.transform.position = bus.position + v;
        UnityEngine.Camera.main.transform.LookAt(plane);
    }

    void Update() {
        timeuntil -= UnityEngine.Time.deltaTime;
        plane.Translate(UnityEngine.Time.deltaTime * UnityEngine.Vector3.left * 50);
        // Dividing by (1 + dt/2) each frame shrinks the offset smoothly toward the bus at any
        // frame rate.
        v /= 1 + UnityEngine.Time.deltaTime / 2;
        UnityEngine.Camera.main.transform.position = bus.position + v;
        UnityEngine.Camera.main.transform.LookAt(bus);
        // On expiry the follow camera and the bus's driving are enabled before this object is
        // destroyed.
        if (timeuntil <= 0) {
            cam mycam = UnityEngine.Camera.main.GetComponent<cam>();
            mycam.enabled = true;
            mycam.target.GetComponent<drive>().Controllable = true;
            Destroy(this.gameObject);
        }

    }
}

/*
 * Opening camera shot. The plane flies left at 50 units per second while the main camera tracks
 * the bus from an offset that shrinks every frame. After timeuntil seconds it enables cam, gives
 * control of cam's target through its drive, and destroys this object.
 */
using XInputDotNetPure;
using UnityEngine;

public class skydivecam : MonoBehaviour {
    float t;
    public Transform plane, bus;
    Vector3 offset;
    public float timeuntil=3;
    void Start() {
        offset = Vector3.up * 30f + Vector3.right * 75f + Vector3.forward * 100f;
        Camera.main.transform.position = bus.position + offset;
        Camera.main.transform.LookAt(plane);
    }

    void Update() {
        timeuntil -= Time.deltaTime;
        plane.Translate(Time.deltaTime * Vector3.left * 50);
        // Dividing by 1 + dt/2 each frame shrinks the offset roughly like e^(-t/2), so after 3
        // seconds it is about 22% of its start.
        offset /= 1 + Time.deltaTime / 2;
        Camera.main.transform.position = bus.position + offset;
        Camera.main.transform.LookAt(bus);
        if (timeuntil <= 0) {
            cam mycam = Camera.main.GetComponent<cam>();
            mycam.enabled = true;
            // cam's target must carry a drive component for control to be handed over here.
            mycam.target.GetComponent<drive>().Controllable = true;
            Destroy(this.gameObject);
        }

    }
}

/*
 * Bends this joint about its local Y axis by n/6 of the angle between the forward axes of ahead
 * and behind. The sign of the bend depends on which side of behind the forward axis of ahead
 * points.
 */
using UnityEngine;
using XInputDotNetPure;

public class accordion : MonoBehaviour {
    public Transform ahead, behind;
    public int n=0;
    float offset;
    void Start() {
    }

    void FixedUpdate() {
        float bend = Vector3.Angle((ahead.forward).normalized, behind.forward.normalized);
        float side = Vector3.Angle((ahead.forward).normalized, behind.right.normalized);
        bend = n * -bend/6f;
        // An angle above 90 degrees to behind's right axis means ahead faces toward its left, so
        // the bend is mirrored.
        if (side > 90) {
            bend *= -1;
        }
        if (bend != float.NaN) {
            this.transform.localRotation = Quaternion.Euler(this.transform.localRotation.eulerAngles.x, bend, this.transform.localRotation.eulerAngles.z);
        }
    }
}

using UnityEngine;
using XInputDotNetPure;

/// <summary>
/// Bends a joint section between the ahead and behind parts by a fraction of their heading
/// difference.
/// </summary>
public class accordion : MonoBehaviour {
    public Transform ahead, behind;
    public int n=0;
    float offset;
    void Start() {
    }

    void FixedUpdate() {
        float v = Vector3.Angle((ahead.forward).normalized, behind.forward.normalized);
        // The angle against the behind part's right axis tells which side the turn is, and flips
        // the sign.
        float v1 = Vector3.Angle((ahead.forward).normalized, behind.right.normalized);
        v = n * -v/6f;
        if (v1 > 90) {
            v *= -1;
        }
        // This comparison is always true because NaN never equals anything, so the rotation is
        // always applied.
        if (v != float.NaN) {
            this.transform.localRotation = Quaternion.Euler(this.transform.localRotation.eulerAngles.x, v, this.transform.localRotation.eulerAngles.z);
        }
    }
}

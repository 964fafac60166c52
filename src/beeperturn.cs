using XInputDotNetPure;

/// <summary>
/// Marker that gives traffic vehicles a new heading in goaldirection when they enter its trigger.
/// </summary>
public class beeperturn : UnityEngine.MonoBehaviour {
    public UnityEngine.Vector3 goaldirection;
    void Start() {
    }

    void Update() {

    }
}

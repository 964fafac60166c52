/*
 * Holds the direction that LittleBeeperMovement adopts as its steering goal when it enters this
 * object's trigger.
 */
using XInputDotNetPure;
using UnityEngine;

public class beeperturn : MonoBehaviour {
    public Vector3 goaldirection;
    void Start() {
    }

    void Update() {

    }
}

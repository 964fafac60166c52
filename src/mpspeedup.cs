using UnityEngine;

/// <summary>
/// Speed-boost zone: every physics step a bus stays inside, its boostMotor grows by 0.15.
/// </summary>
public class mpspeedup : MonoBehaviour
{
    public float speedAmt;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider other)
    {
        // Assumes any collider entering has an attached rigidbody; a static collider would make
        // attachedRigidbody null here.
        mdrive1 md = other.attachedRigidbody.GetComponent<mdrive1>();
        if (md != null)
        {
            md.boostMotor += 0.15f; 
        }
    }
}

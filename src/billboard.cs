/*
 * While enabled, reacts to each camera pre-cull by facing away from that camera. It also scales
 * with the square root of the distance.
 */
using UnityEngine;

public class Billboard : MonoBehaviour {
   
    void OnEnable()
    {
        CameraPreRender.onPreCull += MyPreCull;
    }
    void OnDisable()
    {
        // Unsubscribing keeps the static delegate from calling a disabled or destroyed billboard.
        CameraPreRender.onPreCull -= MyPreCull;
    }
    void MyPreCull()
    {
        Vector3 dist = Camera.current.transform.position - transform.position;
		transform.LookAt(transform.position - dist, Vector3.up);
		// Example: at distance 16 the scale is 4 / 2 = 2, and at distance 64 it is 4.
		transform.localScale = Vector3.one * Mathf.Sqrt(dist.magnitude)/2;
    }
}

using UnityEngine;

/// <summary>
/// Moves all its children to the scene root, then destroys itself.
/// </summary>
public class GOEnvelope : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        while (transform.childCount > 0)
        {
            // Unparenting removes the child from this transform, so the loop ends once childCount
            // reaches 0.
            transform.GetChild(0).parent = null;
        }
        Destroy(this.gameObject);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

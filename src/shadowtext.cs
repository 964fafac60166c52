/*
 * Each frame copies this TextMesh's text to the TextMesh on its first child, in LateUpdate so it
 * picks up text changed during Update.
 */
using UnityEngine;

public class shadowtext : MonoBehaviour {
    private TextMesh shadow;
    private TextMesh parentmesh;

	// Use this for initialization
	void Start () {
        // The first child must have a TextMesh.
        shadow = transform.GetChild(0).gameObject.GetComponent<TextMesh>();
        parentmesh = GetComponent<TextMesh>();
	}

    void LateUpdate()
    {
        shadow.text = parentmesh.text;
    }
}

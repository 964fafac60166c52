using UnityEngine;

public class simpleActivate : MonoBehaviour {

    public GameObject activate;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Fires for the first body with a drive component, then destroys itself, so the target is
        // activated once.
        if (other.attachedRigidbody.gameObject.GetComponent<drive>() != null)
        {
            activate.SetActive(true);
            Destroy(gameObject);
        }
    }
}

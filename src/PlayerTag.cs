using UnityEngine;

/// <summary>
/// Floating name tag kept 10 units above its target bus.
/// </summary>
public class PlayerTag : MonoBehaviour
{
    public Transform target;
	// Use this for initialization
	void Start ()
    {
        // Stays hidden until busSpawnPoint assigns a target and re-activates it.
        if(target == null)
        {
            this.gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.position = target.position + Vector3.up * 10; 
	}
}

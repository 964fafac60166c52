using UnityEngine;

/// <summary>
/// World bounds read by the minimap arrows on a child object.
/// </summary>
public class mapedges : MonoBehaviour {
	public float xMin;
	public float xMax;
	
	public float yMin;
	public float yMax;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

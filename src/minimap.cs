/*
 * Awake sets a static instance. AddToMap(n, t) shows arrow n, counting from 1, and points it at t.
 */
using UnityEngine;

public class minimap : MonoBehaviour {
	
	public GameObject[] arrows = new GameObject[4];

	public static minimap main;
	
	void Awake()
	{
		main = this;
	}
	
	public void AddToMap(int n, Transform t)
	{
		arrows[n-1].SetActive(true);
		arrows[n-1].GetComponent<minimaparrow>().busmap = t;
	}
	
	void Update () {
	
	}
}

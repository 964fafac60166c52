using UnityEngine;

/// <summary>
/// Holds shared materials. main is set in Start, so other Start methods may still find it null.
/// </summary>
public class matpile : MonoBehaviour {
	public Material door;
	public static matpile main;
	public Material window1;
	public Material tan;
	public Material tand;
	public Material tanw;
	public Material gray;
	public Material grayd;
	public Material grayw;
	public Material glass;
	public Material glassd;
	public Material ceiling;
	// Use this for initialization
	void Start () {
		main = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

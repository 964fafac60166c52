using UnityEngine;

/// <summary>
/// Static flag reset on each scene start, so only the first trigger entry wins.
/// </summary>
public class winskydive : MonoBehaviour {
	public winui wui;
	public static bool checkv;
	// Use this for initialization
	void Start () {
		checkv = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (checkv) {
			wui.enabled=true;
			checkv=false;
		}
	}
}

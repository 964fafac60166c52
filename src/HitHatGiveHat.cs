using UnityEngine;

public class HitHatGiveHat : MonoBehaviour {
	
	public GameObject TopHatb;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    }
	
	/// <summary>
	/// The match is on the exact object name "TopHat".
	/// </summary>
	void OnTriggerEnter(Collider other){

		if(other.gameObject.name == "TopHat"){		
			TopHatb.SetActive(true);
		}
	}

}

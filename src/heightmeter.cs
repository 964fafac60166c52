using UnityEngine;

public class heightmeter : MonoBehaviour {
	public Transform bus;
	TextMesh tm;

	// Use this for initialization
	void Start () {
		tm = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		if(bus.gameObject.activeInHierarchy) {
			Vector3 ph = bus.position;
			// Shown only above 10 units, as y * 2.2 truncated, e.g. y 20 gives "44 ft". Text is
			// left as is while the bus is inactive.
			if(ph.y > 10) {
				tm.text = (int)(bus.position.y * 2.2) + " ft";
			} else {
				tm.text = string.Empty;
			}
		}
	}
}

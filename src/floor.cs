/*
 * A floor section that drops once its supports are gone. CheckFloor counts children whose names
 * start with 'w' and finds one starting with 'f'. When few enough walls remain, it sends
 * BeginFalling to that floor and removes the 'c' and 'w' children at 30 fare each. BeginFalling
 * switches the per-frame updater from None to FloorFalling.
 */
using UnityEngine;

public class floor : MonoBehaviour {

	bool CanFall = false;
	public float FallAt = 1;
	float acc;
	int doubleCheck;

	delegate void func();
	func updater;

	// Use this for initialization
	void Start () {
		updater = new func(None);
	}
	
	// Update is called once per frame
	void Update () {
		updater();
		
	}

	void None() {
	}

	void FloorFalling() {


		if(CanFall || doubleCheck == 1) {
			Vector3 fl = transform.localPosition;
			// Each frame it moves down by acc, which grows by 0.009 per frame, so the steps are 0,
			// 0.009, 0.018 and so on. Once the remaining local height is within one step, it drops
			// the rest and stops falling.
			if(fl.y <= acc) {
				CanFall = false;
				transform.Translate(0, -transform.localPosition.y, 0);
			} else {
				transform.Translate(0,  -acc, 0);
			}
			acc += 0.009f;
		} else {
			if(doubleCheck > 0) {
				doubleCheck--;
			} else {
				// When falling ends, the updater goes back to the idle None.
				updater = new func(None);
			}
		}
	
	}

	void CheckFloor() {

		int walls = 0;
		GameObject fObj = null;

		foreach(Transform child in transform ) {
			if(child.gameObject.name[0] == 'w') {
				walls++;
			}
			if(child.gameObject.name[0] == 'f') {
				fObj = child.gameObject;
			}
		}

		// With FallAt 1, exactly one 'w' child and a floor must remain; otherwise at most FallAt 'w'
		// children and a floor must remain.
		if((FallAt != 1f && (walls <= FallAt && fObj != null)) ||
		   (FallAt == 1 && walls == 1 && fObj != null))
		     {
			fObj.SendMessage("BeginFalling");

			foreach(Transform child in transform ) {
				if(child.gameObject.name[0] == 'c' || child.gameObject.name[0] == 'w') {
					Destroy(child.gameObject);
					fare.main.AddFair(30);
				}
			}

		} else if(walls <= FallAt && fObj == null) {
			foreach(Transform child in transform ) {
				if(child.gameObject.name[0] == 'c' || child.gameObject.name[0] == 'w') {
					Destroy(child.gameObject);
					fare.main.AddFair(30);
				}
			}
		}

	}

	void BeginFalling() {
		CanFall = true;
		updater = new func(FloorFalling);
	}
}

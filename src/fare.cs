using UnityEngine;

/// <summary>
/// Money counter; the display counts up toward Amount.
/// </summary>
public class fare : MonoBehaviour {

	public bool DestructionFare = true;
	public static fare main;
	public int Amount;
	public bool NoFare;
	int step = 2;
	int shown;

	public int speed = 1;

	TextMesh tm;

	// Use this for initialization
	void Start () {
		// main is whichever instance started last.
		main = this;
		shown = 0;
		tm = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!NoFare) {
			tm.text = string.Format("${0:n0}", shown);

			// The shown value climbs by step/2 while step grows by speed each frame, then snaps to
			// Amount. With speed 1 the steps go 1, 1, 2, 2, 3.
			if(shown + step < Amount) {
				shown+= step / 2;
				step += speed;
			} else {
				shown = Amount;
				step = 2;
			}
		}
	}

	public void AddFair(int dollarz) {
		if(!DestructionFare) {
			return;
		}

		// Amount is capped at 2,000,000,000.
		if(Amount + dollarz > 2000000000) {
			Amount = 2000000000;
		} else {
			Amount+=dollarz;
		}
	}

	public void ForceAddFare(int dollarz) {
		if(Amount + dollarz > 2000000000) {
			Amount = 2000000000;
		} else {
			Amount+=dollarz;
		}
	}
	/// <summary>
	/// Multiplayer vehicles pay their own player by PNumber, which is 1-based; everything else pays
	/// main.
	/// </summary>
	public static void AddFairMultiTest(int dollarz,Collider other) {
		if(other.attachedRigidbody.GetComponent<mdrive1>() != null) {
			int player = other.attachedRigidbody.GetComponent<mdrive1>().cSystem.PNumber;
			trickRound.main.mtricks[player-1].f.AddFair(dollarz);
		} else {
			main.AddFair (dollarz);
		}
	}
}

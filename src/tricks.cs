/*
 * Scores airborne bus rotation as named tricks. While the camera target's drive is off the ground,
 * rotation is summed per local axis. A landing, or a reversal of more than 45 degrees, turns the
 * sums into half-turn counts, appends trick names and adds cash. Each awarded trick raises combo.
 * After 1.5 s on the ground, combo times cash is paid into fare and the display is cleared.
 */
using UnityEngine;

public class tricks : MonoBehaviour {

	drive bus;
	/// <summary>
	/// Signed rotation in degrees per local axis since takeoff or the last reversal.
	/// </summary>
	Vector3 drote;
	/// <summary>
	/// For each axis, the summed value with the largest magnitude so far; reversals are measured
	/// against it.
	/// </summary>
	Vector3 maxrote;
	TextMesh tm;
	int tempctr;
	Quaternion prevRot;
	float dtime;
	int combo;
	int cash;
	bool onGround = true;
	public TextMesh combotime;
	public TextMesh monie;

	int speedbonus;

	bool didfirst;

	// Use this for initialization
	void Start () {
		drote = new Vector3(0,0,0);

		maxrote = new Vector3(0,0,0);

		tm = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(bus == null) {
			Transform target = Camera.main.GetComponent<cam>().target;
			if(target != null) {
				bus = target.GetComponent<drive>();
			} else {
				return;
			}
		}
		// The cast binds before the division, so MySpeed 35 gives 3, and any speed below 20 ends
		// up as 1.
		speedbonus = (int)bus.MySpeed/10;
		if(speedbonus < 1) {
			speedbonus = 1;
		}
		
		if(!onGround) {
			if(bus.IsOnGround) {
				onGround = true;
				// A landing only scores if the whole rotation vector exceeds 180 degrees.
				if(drote.magnitude > 180) {
					GetTrix();
				}
				maxrote = Vector3.zero;
			} else {
				deltaAdd();

				if(combo>0) {
					combotime.text = "x" + combo;
				}

				if(changedDir()) { 
					if(GetTrix()) {
						tm.text +="\n + REVERSAL";
					}
					maxrote = Vector3.zero;
					drote = new Vector3(0,0,0);
				}
				prevRot = bus.transform.rotation;
			}
		} else {
			if(!bus.IsOnGround) {
				onGround = false;
				drote = new Vector3(0,0,0);
				prevRot = bus.transform.rotation;
				dtime = 0;
			} else{
				// dtime resets at each takeoff, so a jump within 1.5 s of landing keeps building
				// the same combo.
				if(dtime > 1.5f) {
					fare.main.AddFair(combo * cash);
					tm.text = string.Empty;
					combo = 0;
					combotime.text = string.Empty;
					monie.text = string.Empty;
					cash = 0;
					didfirst = false;
				} else {
					dtime += Time.deltaTime;
				}
			}
		}


	}
	
	void deltaAdd() {
		// Euler angles arrive in 0 to 360, so each axis is wrapped to -180..180 (350 becomes -10)
		// before being moved into the bus's local axes.
		Vector3 deltarote = (bus.transform.rotation * Quaternion.Inverse(prevRot)).eulerAngles;
	
		if(deltarote.x < -180) {
			deltarote.x = deltarote.x + 360;
		} else if(deltarote.x > 180) {
			deltarote.x = deltarote.x - 360;
		}

		if(deltarote.y < -180) {
			deltarote.y = deltarote.y + 360;
		} else if(deltarote.y > 180) {
			deltarote.y = deltarote.y - 360;
		}

		if(deltarote.z < -180) {
			deltarote.z = deltarote.z + 360;
		} else if(deltarote.z > 180) {
			deltarote.z = deltarote.z - 360;
		}

		
		deltarote = bus.transform.InverseTransformVector(deltarote);
	

		drote +=deltarote;

			
		if(Mathf.Abs(drote.x) > Mathf.Abs(maxrote.x)) {
			maxrote.x = drote.x;
		}
		if(Mathf.Abs(drote.y) > Mathf.Abs(maxrote.y)) {
			maxrote.y = drote.y;
		}
		if(Mathf.Abs(drote.z) > Mathf.Abs(maxrote.z)) {
			maxrote.z = drote.z;
		}

	}

	bool changedDir() {

		// For example, maxrote.x 200 and drote.x 150 give 50, which counts as a reversal.
		float xx = Mathf.Abs(maxrote.x) - Mathf.Abs(drote.x);
		float yy = Mathf.Abs(maxrote.y) - Mathf.Abs(drote.y);
		float zz = Mathf.Abs(maxrote.z) - Mathf.Abs(drote.z);


		if(xx > 45 || yy > 45 || zz > 45) {
			return true;
		}
		return false;
	}

	bool GetTrix() {

	

		// Each axis is rounded to half turns with 20 degrees of slack: 165 gives (165+20)/180 = 1,
		// and 340 gives 2.
		int x = (int)((Mathf.Abs(drote.x) + 20) / 180);
		int y = (int)((Mathf.Abs(drote.y) + 20) / 180);
		int z = (int)((Mathf.Abs(drote.z) + 20) / 180);

		// These copies keep the counts from before specialz consumes them, so combo still rises
		// when the whole trick was scored as a special.
		int X = x;
		int Y = y;
		int Z = z;

		tm.text += specialz(ref x, ref y, ref z);

		if(z >= 1) {
			tm.text += zTrix(z);
			// Cash grows with the square of the turns: two half rolls at speed bonus 1 pay 2*2*5 =
			// 20.
			cash += z * z * 5 * speedbonus;
		}
		if(y >= 1) {
			tm.text +=yTrix(y);
			cash += y * y * 15 * speedbonus;
		}
		if(x >= 1) {
			// Positive x is a front flip at 10 per squared turn; negative x is a back flip at 20.
			if(drote.x > 0) {
				tm.text += xFTrix(x);
				cash += x * x * 10 * speedbonus;
			} else {
				tm.text += xBTrix(x);
				cash += x * x * 20 * speedbonus;
			}
		}

		if(Z >= 1 || Y >= 1 || X >= 1) {
			combo++;
			monie.text = string.Format("${0:n0}", (combo * cash));
			return true;
		}

		return false;
	}

	#region ROLL

	string zTrix(int turns) {
		string plus ="\n + ";

		// didfirst leaves out the separator on the first name after the combo is cleared.
		if(!didfirst) {
			plus = string.Empty;
		}

		didfirst = true;

		switch(turns) {
		case 1:
			return plus + "ROLL OVER";
		case 2:
			return plus + "BARREL ROLL";
		default:
			// Past two half turns, names go by pairs: 3 or 4 gives VINTAGE ROLL, 5 or 6 gives
			// CLASSIC ROLL, and from 17 the degrees are shown.
			switch((turns-1) / 2) {
			case 1:
				return plus + "VINTAGE ROLL";
			case 2:
				return plus + "CLASSIC ROLL";
			case 3:
				return plus + "MOM'S COOKIN";
			case 4:
				return plus + "FUNKY CHICKEN";
			case 5:
				return plus + "THE GUBBY";
			case 6:
				return plus + "THE MAJDOON";
			case 7:
				return plus + "SWIMMER";
			default:
				return plus + (turns * 180) + " DRILLER";
			}
			break;
		}
	}

	#endregion

	#region SPIN
	
	string yTrix(int turns) {
		string plus ="\n + ";
		
		if(!didfirst) {
			plus = string.Empty;
		}
		
		didfirst = true;
		
		switch(turns) {
		case 1:
			return plus + "TURN AROUND";
		case 2:
			return plus + "SPIN";
		default:
			// 3 or 4 gives LAZY SUZAN and 9 or 10 gives HELI COPS; from 11 the degrees are shown.
			switch((turns-1) / 2) {
			case 1:
				return plus + "LAZY SUZAN";
			case 2:
				return plus + "CENTRIFUGE";
			case 3:
				return plus + "LIKE A RECORD";
			case 4:
				return plus + "HELI COPS";
			default:
				return plus + (turns * 180) + " SPINALOOZA";
			}
			break;
		}
	}
	
	#endregion

	#region FLIP
	
	string xFTrix(int turns) {
		string plus ="\n + ";
		
		if(!didfirst) {
			plus = string.Empty;
		}
		
		didfirst = true;
		
		switch(turns) {
		case 1:
			return plus + "FRONT FLIP";
		case 2:
			return plus + "KREMLIN KICK";
		default:
			// The pairs run as in the other tricks; from 11 half turns the FRONT ME degree count
			// is used.
			switch((turns-1) / 2) {
			case 1:
				return plus + "HOOVER'S JUMP";
			case 2:
				return plus + "THANK YOU";
			case 3:
				return plus + "OCTODANG";
			case 4:
				return plus + "DOG TOWN SKIDOO";
			default:
				return plus + "FRONT ME " + (turns * 180);
			}
			break;
		}
	}
	
	#endregion
	
	#region BACK
	
	string xBTrix(int turns) {
		string plus ="\n + ";
		
		if(!didfirst) {
			plus = string.Empty;
		}
		
		didfirst = true;
		
		switch(turns) {
		case 1:
			return plus + "BACK FLIP";
		case 2:
			return plus + "KRANE KICK";
		default:
			// From 11 half turns the BACK UP degree count is used.
			switch((turns-1) / 2) {
			case 1:
				return plus + "DOUBLE BUSSER";
			case 2:
				return plus + "THE MURICA";
			case 3:
				return plus + "THE DUMPY";
			case 4:
				return plus + "CURRY T FLIP";
			default:
				return plus + "BACK UP " + (turns * 180);
			}
			break;
		}
	}
	
	#endregion

	#region SPECIAL COMBINATION
	string specialz(ref int x, ref int y, ref int z) {

		string plus = "\n + ";
		
		if(!didfirst) {
			plus = string.Empty;
		}

		// Equal roll and spin with no flip is a sham. Up to 6 half turns pay 150 times the squared
		// amount, and what is left of y and z is scored as plain roll and spin. For example, 8 and
		// 8 give SHAM JAM for 6 and leave 2 each.
		if(((y == z && x == 0)) && z >= 1) {
			monie.text = string.Format("${0:n0}", (combo * cash));

			int shamAmt = z;

			if(shamAmt > 6) {
				shamAmt = 6;
			}
			cash += speedbonus * 150 * shamAmt * shamAmt;
			didfirst = true;
			y -= shamAmt;
			z -= shamAmt;

			if(shamAmt == 1) {
				return plus + "HALF SHAM";
			} else if(shamAmt == 2) {
				return plus + "PASTRAMI SHAM";
			} else if(shamAmt == 3) {
				return plus + "SPAGHETTI SHAM";
			} else if(shamAmt == 4) {
				return plus + "STROMBOLI SHAM";
			} else if(shamAmt == 5) {
				return plus + "CONFETTI SHAM";
			} else if(shamAmt == 6) {
				return plus + "SHAM JAM";
			}
		} else if((x == y && y == z) && x >= 1) {
			// When all three axes match, ZONKERS pays 250 times the squared count and zeroes all
			// three, so no plain trick follows. For example, 2 of each shows ZONKERS x 2.
			monie.text = string.Format("${0:n0}", (combo * cash));
			didfirst = true;
			string multi = string.Empty;
			if(x > 1) {
				multi = " x " + x;
			}
			cash += speedbonus * x * x * 250;
			x -= y;
			y -= z;
			z -= z;

			return plus + "ZONKERS" + multi;
		}

		return string.Empty;
	}

	#endregion
}

/*
 * Runs the title menu from keyboard and axis input. During the intro the omni bus falls until it
 * drops below -15 or Jump is pressed, then it is frozen high above and the main list appears. Jump
 * confirms a row, Fire1 or Fire2 steps back from the multiplayer list, and the vertical axis
 * cycles rows with wraparound. Choices load the bus selection, story or multiplayer scenes, and
 * the static pickedchoice lets a menu with ready set skip the intro and reopen on the last row.
 */
using UnityEngine;

/// <summary>
/// Title menu. screen: -1 intro drop, 0 main list, 2 multiplayer list. row is the highlighted
/// row.
/// </summary>
public class menu : MonoBehaviour {

	int screen = -1;
	int row;
	bool pressed;
	/// <summary>
	/// Latches up/down input so one push moves one row; it clears only when the axis returns to
	/// within 0.3 of centre.
	/// </summary>
	bool udpressed;
	Vector3 campos = new Vector3(3.69f,0.04f,0.4f);
	string[] options1 = new string[] { "FREE PLAY", "STORY MODE", "MULTIPLAYER"};
	string[] options2 = new string[] { "Deathmatch", "Deathmatch", "Tricks", "Tricks"};
	string[] options2desc = new string[] { "All the same bus", "Different buses",
		"All the same bus", "Different buses"};
	/// <summary>
	/// Static so it outlives a scene load, and Start can restore the row when the menu comes back.
	/// </summary>
	static int pickedchoice;
	static int pickedmission;
	public bool ready;
	public GameObject omni;
	public TextMesh tm;
	public GameObject mrbus;
	public GameObject ultra;
	public GameObject sirbus;
	public TextMesh tm2;
	public TextMesh tm2desc;
	// Use this for initialization
	void Start () {
		// Any existing BusSelection.main object is destroyed on entering the menu.
		if (BusSelection.main != null)
			Destroy (BusSelection.main.gameObject);
		if (ready)
		{
			screen = 0;
			row = pickedchoice;
			// The modulo keeps a stored row within the three main options.
			row %= options1.Length;
			tm.text = options1 [row];
			Camera.main.transform.localPosition = campos;
			// Freezing position and the Y and Z rotations leaves the bus free to turn only about X
			// while it is parked at y 300.
			omni.rigidbody.constraints =
				RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY |
					RigidbodyConstraints.FreezeRotationZ;
			omni.transform.position = new Vector3 (0, 300, 0);
			omni.transform.rotation = Quaternion.identity;
			omni.GetComponent<drive>().enabled = false;
			omni.audio.enabled=false;
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(true);
			transform.GetChild(3).gameObject.SetActive(true);
			bussounds.main.PlayMusic("menumaybe");

		}
	}
	
	// Update is called once per frame
	void Update () {
		pressed = false;
		if (Input.GetKeyDown (KeyCode.Escape)) { Application.Quit(); }
		if (Input.GetButtonDown ("Jump")) {
			bussounds.main.PlaySound("horn"+Random.Range(1,3));
			pressed = true;
		}
		if (screen == -1) {
			// In the intro, the bus falling below -15 counts as a Jump press, which ends the intro
			// without input.
			if (omni.transform.position.y < -15 && !ready) {
				pressed = true;
			}
		} else {
			if (Input.GetButtonDown ("Fire2") || Input.GetButtonDown("Fire1")) {
				if (screen == 1)
				{
					row = screen;
					screen = 0;
					transform.GetChild(1).gameObject.SetActive(true);
					transform.GetChild(2).gameObject.SetActive(false);
					tm.text = options1 [row];
					mrbus.SetActive(false);
					ultra.SetActive(false);
					sirbus.SetActive(false);
				}
				// Backing out of the multiplayer list returns to the main list with the
				// MULTIPLAYER row, index 2, highlighted.
				if (screen == 2)
				{
					screen = 0;
					row = 2;
					transform.GetChild(1).gameObject.SetActive(true);
					transform.GetChild(2).gameObject.SetActive(false);
					tm.text = options1 [row];
						
				}
			}
		}
		if (pressed) {
			if (screen == -1) {
				Camera.main.transform.localPosition = campos;
				omni.rigidbody.constraints =
					RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY |
						RigidbodyConstraints.FreezeRotationZ;
				omni.transform.position = new Vector3 (0, 300, 0);
				omni.transform.rotation = Quaternion.identity;
				omni.GetComponent<drive>().enabled = false;
				transform.GetChild(0).gameObject.SetActive(false);
				transform.GetChild(1).gameObject.SetActive(true);
				transform.GetChild(3).gameObject.SetActive(true);
				screen = 0;
			} else if (screen == 0) {
				if (row == 0) {
					Application.LoadLevel ("BusSelect");
					screen = 0;
					row = 0;
				} else if (row == 1) {
					Application.LoadLevel("world_demo");
				} else {
					transform.GetChild(1).gameObject.SetActive(false);
					transform.GetChild(2).gameObject.SetActive(true);
					row = 0;
					screen = 2;
					tm2.text = options2[row];
					tm2desc.text = options2desc[row];
				}
				// The picked row, remembered for a later return to the menu; the multiplayer row has
				// already moved on to screen 2.
				pickedchoice = screen == 2 ? 2 : row;
			} else if (screen== 2) {
				pickedmission = row;
				// Rows 0 to 3 map to SingleBus true/false and GameType 0 for deathmatch or 1 for
				// tricks, matching the order of options2 and options2desc.
				if (row == 0) {
					multimenu.SingleBus = true;
					multimenu.GameType = 0;
					Application.LoadLevel("multiplayermenu");
					screen = 0;
					row = 0;
					}
				if (row == 1) {
					multimenu.SingleBus = false;
					multimenu.GameType = 0;
					Application.LoadLevel("multiplayermenu");
					screen = 0;
					row = 0;				
				}
				if (row == 2) {
					multimenu.SingleBus = true;
					multimenu.GameType = 1;
					Application.LoadLevel("multiplayermenu");
					screen = 0;
					row = 0;				
				}
				if (row == 3) {
					multimenu.SingleBus = false;
					multimenu.GameType = 1;
					Application.LoadLevel("multiplayermenu");
					screen = 0;
					row = 0;				
				}
			}
		}
		// Up arrow or a vertical axis below -0.5 advances the row and wraps with modulo; for
		// example, row 2 of 3 becomes 0.
		if (screen != -1 && (Input.GetAxis ("Vertical") < -0.5 || Input.GetKeyDown (KeyCode.UpArrow))) {
			if (!udpressed) {
				bussounds.main.PlaySound("horn"+Random.Range(1,3));
				row++;
				if (screen == 0) {
					row %= options1.Length;
					tm.text = options1 [row];
				}
				if (screen == 2) {
					row %= options2.Length;
					tm2.text = options2[row];
					tm2desc.text = options2desc[row];
				}
			}
			udpressed = true;
		} else if (screen != -1 && (Input.GetAxis ("Vertical") > 0.5 || Input.GetKey (KeyCode.DownArrow))) {
			if (!udpressed) {
				bussounds.main.PlaySound("horn"+Random.Range(1,3));
				row--;
				if (screen == 0) {
					// Adding the length before the modulo keeps the row non-negative: row 0 minus
					// 1 is -1, plus 3 gives 2.
					row += options1.Length;
					row %= options1.Length;
					tm.text = options1 [row];
				}
				if (screen == 2) {
					row += options2.Length;
					row %= options2.Length;
					tm2.text = options2[row];
					tm2desc.text = options2desc[row];
				}
			}
			udpressed = true;
		} else if (Mathf.Abs (Input.GetAxis ("Vertical")) < 0.3) {
			udpressed = false;
		}
	}
	/// <summary>
	/// Asks Unity to cancel the quit and loads endscreen in its place, so Escape leads to that
	/// scene.
	/// </summary>
	void OnApplicationQuit()
	{
		Application.CancelQuit ();
		Application.LoadLevel ("endscreen");
	}
}

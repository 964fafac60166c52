/*
 * Lose banner that plays only if no win came first: Start marks the win screen as lost-first,
 * shows its child and picks one of twelve messages unless forceText is set. FixedUpdate then eases
 * it down and, after 200 steps, swaps the gui for ActivateAfterLose.
 */
using UnityEngine;

public class loseui : MonoBehaviour {
	bool won;
	float y;
	int n;
	public winui wui;
	public GameObject ActivateAfterLose;
	public TextMesh tm;
	public GameObject gui;
	int timer;
	public bool wonfirst;
	public bool forceText;
	// Use this for initialization
	void Start () {
		if (wonfirst) {
			enabled=false;
			return;
		}
		wui.lostfirst = true;
		transform.GetChild(0).gameObject.SetActive(true);
		if (forceText)
		{
			return;
		}
		// The int form of Random.Range leaves out the upper bound, so r runs 0 to 11, one value
		// per message.
		int r = Random.Range(0,12);
		if (r == 0) {
			tm.text="OUTTA HERE";
		} else if (r == 1) {
			tm.text="TRY AGAIN";
		} else if (r == 2) {
			tm.text="GOOD TRY";
		} else if (r == 3) {
			tm.text="NO MORE BUS";
		} else if (r == 4) {
			tm.text="ALMOST MADE IT";
		} else if (r == 5) {
			tm.text="NOT QUITE";
		} else if (r == 6) {
			tm.text="ADIOS AUTOBUS";
		} else if (r == 7) {
			tm.text="SEE YA BUDDY";
		} else if (r == 8) {
			tm.text="KEEP AT IT";
		} else if (r == 9) {
			tm.text="R.I.P.";
		} else if (r == 10) {
			tm.text="DONT GIVE UP";
		} else if (r == 11) {
			tm.text="MUM IS PROUD";
		}
	}
	void FixedUpdate()
	{
		if (wonfirst) return;
	
		transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3 (transform.localPosition.x, -17, transform.localPosition.z), 0.05f);
		timer++;
		if (timer > 200) {
			gui.SetActive(false);
			ActivateAfterLose.SetActive(true);
		}
	}
}

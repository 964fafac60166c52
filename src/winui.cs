/*
 * Win banner that runs only if no loss came first: Start marks the lose screen as won-first and
 * takes control away from the camera target's bus. FixedUpdate drops the banner at rising speed
 * and bounces it back up at y -17 four times, then activates activateAfterWin and, outside
 * multiplayer, records a normal or a secret level win.
 */
using UnityEngine;

public class winui : MonoBehaviour {
	bool won;
	float y;
	int n;
	public loseui lui;
	public bool lostfirst;
	public GameObject activateAfterWin;
	public GameObject redBanner;
	public GameObject goldBanner;
	public bool multiplayerver;
	bool multiwhizzed;
	bool secretwin;
	
	// Use this for initialization
	void Start () {
		if (lostfirst) {
			enabled=false;
			return;
		}
		lui.wonfirst=true;
		transform.GetChild(0).gameObject.SetActive(true);
		Camera.main.GetComponent<cam>().target.GetComponent<drive>().Controllable = false;
	}
	
	void FixedUpdate()
	{
		if (lostfirst) return;

		if (multiplayerver && !multiwhizzed) {
			bussounds.main.PlaySound ("lil whiz");
			multiwhizzed = true;
		}
		if (n < 4) {
			transform.Translate (Vector3.down * y);
			y += 0.01f;
			if (transform.localPosition.y < -17) {
				// Reversing the step and cutting it to 60% makes each bounce lower than the last.
				y *= -0.6f;
				bussounds.main.PlaySound ("metal2D");
				n++;
			}
		}
		else{
			mph2.Disable();
			activateAfterWin.SetActive(true);
			if (!multiplayerver)
			{
				bussounds.main.PlaySound("lil whiz");
				if (!secretwin)
				{
					ProgressController.WinLevel();
				}
				else
				{
					ProgressController.GetSecret();
				}
			}
			enabled = false;
		}
	}
	public void SecretWin()
	{
		if (redBanner != null && goldBanner != null)
		{
			redBanner.SetActive(false);
			goldBanner.SetActive(true);
			transform.GetChild(0).GetComponent<TextMesh>().text = "SECRET FOUND";
			secretwin=true;
		}
	}
}

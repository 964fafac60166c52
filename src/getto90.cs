/*
 * Once the camera's cam component is enabled, shows speed as a percent of 90, switches to a
 * flashing bank message above 90, and removes itself when the_vault is destroyed.
 */
using UnityEngine;

public class getto90 : MonoBehaviour {
	TextMesh tm;
	drive bus;
	bool display;
	public GameObject the_vault;
	float timer;
	Color lRed = new Color(1f,0.5f,0.5f);
	// Use this for initialization
	void Start () {
		tm = GetComponent<TextMesh>();
		tm.text = string.Empty;
		timer = 0.2f;
	}
	
	// Update is called once per frame
	void Update () {
	if (!display)
		{
			if (Camera.main.GetComponent<cam>().enabled)
			{
				bus = Camera.main.GetComponent<cam>().target.GetComponent<drive>();
				display = true;
			}
		}
		else
		{
			if (the_vault == null)
			{
				Destroy(gameObject);
				return;
			}
			float s = mph2.uncappedspeed;
			if (s > 90)
			{
				// For example, a speed of 117 gives 117/90*100 = 130%.
				tm.text = "BREAK THE BANK\n" + (int) (s/90*100) + "% SPEED";
				timer -= Time.deltaTime;
				if (timer < 0)
				{
					// Blue above 0.3 means light red is showing, so each 0.2 s tick toggles
					// between the two reds.
					if (tm.color.b > 0.3f)
					{
						tm.color = Color.red;
					}
					else
					{
						tm.color = lRed;
					}
					timer = 0.2f;
				}
			}
			else {
				tm.color = Color.red;
				tm.text = ""+(int) (s/90*100) + "% SPEED";
			}
		}

	}
}

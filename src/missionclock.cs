using UnityEngine;

/// <summary>
/// Countdown shown as m:ss.cc. It starts when the follow camera is enabled.
/// </summary>
public class missionclock : MonoBehaviour {
	public int minutes;
	public int seconds;
	float f_time;
	float origtime;
	float curTime;
	bool begin;
	TextMesh tm;
	public bool timeout;
	public static missionclock main;
	// Use this for initialization
	void Start () {
		tm = GetComponent<TextMesh>();
		main=this;
	}
	/// <summary>
	/// Clears begin, so the new time counts from the next frame once the camera is enabled.
	/// </summary>
	public void ResetTime(int min, int sec)
	{
		begin=false;
		timeout=false;
		minutes=min;
		seconds=sec;
	}
	// Update is called once per frame
	void Update () {
		if (!begin) {
			if (Camera.main.GetComponent<cam>().enabled) {
				begin=true;
				origtime = Time.time;
				f_time = 60*minutes + seconds;
			}
		} else if (begin) {
			curTime=Time.time;
			float elapsed = curTime - origtime;
			if (f_time < elapsed) {
				tm.text = "0:00.00";
				timeout=true;
				return;
			}
			else {	
				// For example, 1:30 with 12.34 s gone leaves 77.66 s, so it shows 1:17.66.
				int f_min = (int) ((f_time-elapsed)/60);
				int f_sec = (int) ((f_time-elapsed)%60);
				// Hundredths of the time left: 12.34 s gone of 90 gives 66.
				int f_msec = (int) ((f_time-elapsed)*100)%100;
				tm.text = f_min + ":" + f_sec.ToString("D2") + "." + f_msec.ToString("D2");
			}
		}
	}
}

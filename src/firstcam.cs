/*
 * Opening camera. After one second it drifts toward pos2 while looking at focus. Once focus is
 * gone, it plays crash sounds and menu music once and watches focus2 for 1.5 s. It then hands over
 * to uicam and frees focus2's rigidbody.
 */
using UnityEngine;

public class firstcam : MonoBehaviour {

	public Transform focus;
	public Transform focus2;
	public Vector3 pos2;
	public GameObject uicam;
	AudioSource busaudio;

	float addtime;
	float addtime2;
	bool extrabreak = true;

	// Use this for initialization
	void Start () {
		busaudio = focus2.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {

		float iniDelta = Time.deltaTime;
		addtime += iniDelta;
		if(addtime > 1f) {

			// lerp_time ramps from 0 to 1 between seconds 1 and 5. It is also scaled by half the
			// frame time, so the approach stays slow.
			float lerp_time = (addtime - 1f) / 4;
			if(lerp_time > 1) lerp_time = 1;

			transform.position = Vector3.Lerp (transform.position,pos2,lerp_time * (iniDelta/2));
			if(focus != null) {
				transform.LookAt(focus);
			} else {
				if(extrabreak) {
					Debug.Log("breako");
					bussounds.main.PlaySound("crash1");
					bussounds.main.PlaySound("crash2");
					extrabreak = false;
					bussounds.main.PlayMusic("menumaybe");
				}
				addtime2 += iniDelta;
				transform.LookAt(focus2);
				if(addtime2 > 1.5f) {
					uicam.SetActive(true);
					camera.enabled = false;
					this.enabled = false;
					focus2.rigidbody.constraints = RigidbodyConstraints.None;
				}
			}
		}
		if(busaudio.volume < 1) {
			// The bus audio volume rises by 1/18 per second, so going from silence to full takes
			// about 18 seconds.
			busaudio.volume += Time.deltaTime/18;
		}
	}
}

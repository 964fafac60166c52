/*
 * Fades a sprite by 0.05 alpha per physics step. With makeDark it fades in, then turns on
 * activateOnDestroy and stops. Otherwise it waits 20 steps, fades out, destroys itself and turns
 * on activateOnDestroy if it is set.
 */
using UnityEngine;

public class fadein : MonoBehaviour {

	SpriteRenderer sr;
	public bool makeDark;
	public GameObject activateOnDestroy;

	int ctr = 20;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(makeDark) {
			Color cc = sr.color;
			cc.a = cc.a +0.05f;
			if(cc.a >= 1) {
				activateOnDestroy.SetActive(true);
				enabled = false;
			} else {
				sr.color = cc;
			}
		} else {
			if(ctr > 0) {
				ctr--;
			} else {
				Color cc = sr.color;
				cc.a = cc.a -0.05f;
				if(cc.a <= 0) {
					Destroy(this.gameObject);
					if(activateOnDestroy != null) {
						activateOnDestroy.SetActive(true);
					}
				} else {
					sr.color = cc;
				}
			}
		}
	}
}

/*
 * Keeps the boss's hit points and draws them as a bar: Damage subtracts, clamps at zero and sets
 * off the win only once, guarded by didwin, while Update rescales and moves the bar every frame.
 */
using UnityEngine;

public class bosshealth : MonoBehaviour {
	int maxhp = 350;
	public float leftside = -16.899f;
	public int hp;
	public winui winnerz;
	public bossdrive bdrive;
	public GameObject timet;
	public static bosshealth main;
	bool didwin;
	Vector3 origpos;
	float w,w2;
	// Use this for initialization
	void Start () {
		main=this;
		hp=maxhp;
		origpos=transform.localPosition;
		w = transform.localPosition.x - leftside;
		w2 = transform.localScale.x;
	}
	public void Damage(int n)
	{
		hp-=n;
		if (hp <= 0) {
			hp=0;
			if (!didwin) {
				timet.SetActive(false);
				winnerz.enabled=true;
				bdrive.enabled=false;
				didwin=true;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		float p = (float) hp/ (float) maxhp;
		float p2 = 1-p;
		float orgx = origpos.x;
		Vector3 lpo = transform.localPosition;
		// Slides the bar's x from its start toward leftside as hp falls, so at half hp it sits
		// midway between the two.
		lpo.x=orgx*p + leftside*p2;
		transform.localPosition = lpo;
		transform.localScale=new Vector3(p*w2,transform.localScale.y,transform.localScale.z);
	}
}

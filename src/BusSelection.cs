using UnityEngine;

/// <summary>
/// Bus choice screen; persists across scenes so BusSetup can read currentBus.
/// </summary>
public class BusSelection : MonoBehaviour {

	public GameObject MrBus;
	public GameObject SirBus;
	public GameObject UltraBus;
	public TextMesh busname;
	public static BusSelection main;
	bool rpressed;
	bool lpressed;

	public int currentBus;

	bool selected;
	bool choseBus;

	GameObject[] buses = new GameObject[3];

	// Use this for initialization
	void Start () {
		// Destroys the previous selection with its GameObject.
		if (main != null) {
			Destroy(main.gameObject);
				}
		main = this;
		DontDestroyOnLoad (transform.gameObject);
		buses[0] = MrBus;
		buses[1] = SirBus;
		buses[2] = UltraBus;
		bussounds.main.PlayMusic("some jive shit");

	}

	// Update is called once per frame
	void Update () {
		// choseBus stops the level load from being triggered again while the button is held.
		if (choseBus == false && Input.GetButton("Jump") == true)
		{
			selected = true;
			// Integer Random.Range excludes the top, so this plays horn1 or horn2 only.
			bussounds.main.PlaySound ("horn" + Random.Range (1, 3));
			Application.LoadLevel("TestBed1");
			choseBus = true;
		}
	
		if (!selected)
		{
			//Input checkup
			float horiz = Input.GetAxis("Horizontal");
			
			//Go Right
			if (horiz > 0.1)
			{
				if (!rpressed)
				{
					bussounds.main.PlaySound("horn" + Random.Range(1,3));
					buses[currentBus].SetActive(false);
					currentBus++;
					// Wraps 2 to 0; the left branch wraps 0 to 2.
					currentBus %= 3;
					buses[currentBus].SetActive(true);
					ChangeBusName();
					//Each bus has a middle - Objects set active will start the name changer
					rpressed = true;
				}
			}
			else rpressed = false;
			
			//Go Left
			if (horiz < -0.1)
			{
				if (!lpressed)
				{
					bussounds.main.PlaySound("horn" + Random.Range(1,3));
					buses[currentBus].SetActive(false);
					currentBus--;
					if (currentBus < 0) currentBus += 3;
					buses[currentBus].SetActive(true);
					
					ChangeBusName();				
					
					//Each bus has a middle - Objects set active will start the name changer
					lpressed = true;
				}
			}
			else lpressed = false;
			if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire2"))
			{
				Application.LoadLevel("intro3");
			}
		}
	}
	
	
	void ChangeBusName()
	{
		if (currentBus == 0)
		{
			busname.text = "Mr. Bus";
		}else if (currentBus == 1)
		{
			busname.text = "Sir Bus";
		}else if (currentBus == 2)
		{
			busname.text = "Ultra Bus";
		}
	}
}

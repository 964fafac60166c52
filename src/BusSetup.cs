/*
 * Activates the bus chosen on the selection screen and aims the speedometer, the follow camera and
 * driving control at it. The index comes from the persistent BusSelection.main if present, else 0,
 * and a non-negative ForceBus overrides it.
 */
using UnityEngine;

public class BusSetup : MonoBehaviour {

	public GameObject mrbus;
	public GameObject sirbus;
	public GameObject ultrabus;
	public GameObject ultrabusback; //For SIN
	
	public mph speedometer;
	public GameObject gui;
	public GameObject specialCam; //Sets Cam/dCameras to be enabled.
	/// <summary>
	/// -1 leaves the selection in charge; 0 to 2 forces that bus.
	/// </summary>
	public int ForceBus = -1;


	// Use this for initialization
	void Start () 
	{
		cam c = GetComponent<cam>();



		int currentBus = 0;
		if (BusSelection.main != null)
			currentBus = BusSelection.main.currentBus;
		if (ForceBus >= 0)
			currentBus = ForceBus;


		if (currentBus == 0)//Mr. Bus
		{
			speedometer.r = mrbus.rigidbody;
			c.target = mrbus.transform;
			mrbus.SetActive(true);
		}
		if (currentBus == 1)//Sir Bus
		{
			speedometer.r = sirbus.rigidbody;
			c.target = sirbus.transform;
			c.fup = 3;
			sirbus.SetActive (true);
		}
		if (currentBus == 2)//Ultra Bus
		{
			speedometer.r = ultrabus.rigidbody;
			c.target = ultrabus.transform;
			c.fback = 22;
			c.fup = 4;
			ultrabus.SetActive(true);
			ultrabusback.SetActive(true);
		}

		// With no special camera the chosen bus becomes drivable and the follow camera runs;
		// otherwise only the special camera object is switched on.
		if (specialCam == null)
		{
			c.target.GetComponent<drive>().Controllable = true;
			c.enabled = true;
		}
		else
		{
			specialCam.SetActive(true);

		}
		gui.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

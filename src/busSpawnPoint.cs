/*
 * Spawns the bus chosen for this point's player and wires it to that player's camera, the minimap,
 * the bus aggregate and an optional tag. The player number comes from the controllerSystem on the
 * assigned camera. Points whose number is above the player count spawn nothing. The static
 * per-player bus selections are written by the menus through SetPlayerConfig or MakePlayersSame
 * before the level loads, and Start reads them.
 */
using UnityEngine;

public class busSpawnPoint : MonoBehaviour
{
    public Camera pCam;
    int n = 1;
    public PlayerTag playertag; 
    public static int Player1BusSelection, Player2BusSelection,
        Player3BusSelection, Player4BusSelection;

    controllerSystem cSystem; 
	void Start ()
    {
        cSystem = pCam.gameObject.GetComponent<controllerSystem>();
        n = cSystem.PNumber;
        Debug.Log(n + " " + controllerSystem.NumPlayers);
        // Skipped points never enable the camera's cam component, since only Spawn does that.
        if (n > controllerSystem.NumPlayers)
        {
            return; 
        }
        switch (n)
        {
            case 1:
                Spawn(Player1BusSelection);
            break;
            case 2:
                Spawn(Player2BusSelection);
            break;
            case 3:
                Spawn(Player3BusSelection);
            break;
            case 4:
                Spawn(Player4BusSelection);
            break;
        }
	}
	// Update is called once per frame
	void Update ()
    {

	}

    void Spawn(int bType)
    {
      // The prefab path joins the selection and the player number, so selection 2 for player 3
      // loads Multiplayer/2/3 from Resources.
      string basePath = "Multiplayer/" + bType + "/" + n;
      Debug.Log(basePath);
      GameObject bus = Instantiate(Resources.Load(basePath), transform.position, transform.rotation) as GameObject;
      pCam.GetComponent<cam>().target = bus.transform;
      bus.GetComponent<mdrive1>().mCam = pCam;

      minimap.main.AddToMap(n, bus.transform); 

        // Selection 2 overrides the camera's fback value with 22.
        if(bType == 2)
        {
            pCam.GetComponent<cam>().fback = 22; 
        }

      busAggregate.main.AddBus(bus, n);

      pCam.GetComponent<cam>().enabled = true;
      if(playertag != null)
      {
          playertag.target = bus.transform; 
          playertag.gameObject.SetActive(true); 

      }
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, 1.72f);
        Gizmos.DrawWireSphere(transform.forward + transform.position, 0.5f); 
    }

    public static void SetPlayerConfig(int pNum, int value)
    {
        Debug.Log("IN BUSSPAWN" + pNum + " " + value);
        switch (pNum)
        {
            case 1:
                Player1BusSelection = value;
            break;
            case 2:
                Player2BusSelection = value;
            break;
            case 3:
                Player3BusSelection = value;
            break;
            case 4:
                Player4BusSelection = value;
            break;
        }
    }

    public static void MakePlayersSame()
    {
        // Copies the shared carousel value from multiselector so every player spawns the same bus.
        Player1BusSelection = multiselector.globalChange;
        Player2BusSelection = multiselector.globalChange;
        Player3BusSelection = multiselector.globalChange;
        Player4BusSelection = multiselector.globalChange;
    }

    public static int GetPlayerConfig(int pnum)
    {
        switch (pnum)
        {
            case 1:
                return Player1BusSelection;
            case 2:
                return Player2BusSelection;
            case 3:
                return Player3BusSelection;
            case 4:
                return Player4BusSelection;
        }
        // Player numbers outside 1 to 4 return -1.
        return -1; 
    }
}

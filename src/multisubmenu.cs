/*
 * Sets up one player's panel from the controller type that multimenu assigned. It labels the
 * panel, points the child selector at keyboard axes or a gamepad, and activates the selector.
 * Selected, called by the selector, records the player's bus choice and marks the panel confirmed,
 * which multimenu checks before loading the level.
 */
using UnityEngine;
using XInputDotNetPure; 
public class multisubmenu : MonoBehaviour
{
    public int controllertype;
    public TextMesh tm;
    public multiselector selector;
    public int playerNumber;
    public bool confirmed; 
 
	// Use this for initialization
	void Start ()
    {

        string letter = string.Empty; 
        switch (controllertype)
        {
            case 0:
            tm.text = "Arrow Keys";
            letter = "K1";
            break;
            case 1:
            tm.text = "WASD";
            letter = "K2";
            break;
            case 2:
            tm.text = "Controller 1";
            selector.pIn = PlayerIndex.One;
            break;
            case 3:
            tm.text = "Controller 2";
            selector.pIn = PlayerIndex.Two;
            break;
            case 4:
            tm.text = "Controller 3";
            selector.pIn = PlayerIndex.Three;
            break;
            case 5:
            tm.text = "Controller 4";
            selector.pIn = PlayerIndex.Four;
            break;
        }
        // Keyboard types add K1 or K2 to the axis names; pad types read pIn, not these axes.
        selector.vertInput = "Vertical" + letter;
        selector.horizInput = "Horizontal" + letter;
        selector.controlN = controllertype;
        selector.gameObject.SetActive(true); 
        tm.transform.GetChild(0).gameObject.SetActive(false);

	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}


    public void Selected(int busSelection)
    {
      // playerNumber is 0-based, while bus selections are stored by 1-based player number.
      busSpawnPoint.SetPlayerConfig(playerNumber + 1, busSelection);
      confirmed = true; 
    }
}

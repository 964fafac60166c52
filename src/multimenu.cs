/*
 * Runs multiplayer joining and starting. Each unused input source that presses its join key claims
 * the next of up to four submenus, in press order. Claiming stores that source as the player's
 * controller config and raises controllerSystem.NumPlayers. With two or more players, the level
 * for GameType loads once the confirmation rule for the SingleBus setting is met. In single-bus
 * mode the shared choice is first copied to all players.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XInputDotNetPure; 
public class multimenu : MonoBehaviour
{
    public static int GameType;
    public static bool SingleBus = true; 
    int currentPlayerRegistering;

    public multisubmenu[] submenus = new multisubmenu[4]; 

    bool[] controlsused = new bool[6]; //0: Up, 1:W, 2:Xcon1, 3:Xcon2, 4:Xcon3, 5:Xcon4
    Queue qControls = new Queue(); 
	// Use this for initialization
	void Start ()
    {
        bussounds.main.PlayMusic("some jive shit");
	}
	
	// Update is called once per frame
	void Update ()
    {
        //one time input check

        if(currentPlayerRegistering < 4)
        {
            // Keys and buttons are read as held, so one source can be queued on many frames;
            // controlsused lets only its first dequeue count.
            if(Input.GetKey(KeyCode.UpArrow))
            {
                qControls.Enqueue(0); 
            }
            if(Input.GetKey(KeyCode.W))
            {
                qControls.Enqueue(1);
            }
            if(GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed)
            {
                qControls.Enqueue(2); 
            }
            if (GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed)
            {
                qControls.Enqueue(3);
            }
            if (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed)
            {
                qControls.Enqueue(4);
            }
            if (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed)
            {
                qControls.Enqueue(5);
            }
            //end one time input check

            while (qControls.Count > 0 && currentPlayerRegistering < 4)
            {
                int inp = (int)qControls.Dequeue();
                if (!controlsused[inp])
                {
                    controlsused[inp] = true;
                    submenus[currentPlayerRegistering].enabled = true;
                    submenus[currentPlayerRegistering].controllertype = inp;
                    submenus[currentPlayerRegistering].playerNumber = currentPlayerRegistering;
                    controllerSystem.SetPlayerConfig(currentPlayerRegistering + 1, inp); 
                    currentPlayerRegistering++;
                    controllerSystem.NumPlayers = currentPlayerRegistering; 
                }
            }
            
        }
        if(currentPlayerRegistering > 1)
        {
            bool alldone = true;
            // In single-bus mode one confirmed player is enough; otherwise every registered player
            // must be confirmed.
            if (SingleBus) alldone = false;
            for(int i = 0; i < 4; i ++)
            {
                if (i >= currentPlayerRegistering) break;
                if(!SingleBus && !submenus[i].confirmed)
                {
                    alldone = false; 
                }
                else if(SingleBus && submenus[i].confirmed)
                {
                    alldone = true;
                }
            }
            Debug.Log(alldone);
            if (alldone)
            {
                if (SingleBus)
                {
                    busSpawnPoint.MakePlayersSame();
                }
                // GameType 0 loads DemoDurbyLvl; any other value loads MultiTrixLvl.
                if (GameType == 0)
                    Application.LoadLevel("DemoDurbyLvl");
                else
                    Application.LoadLevel("MultiTrixLvl"); 
            }
        }

	}
}

/*
 * Turns one player's configured input source into per-frame horizontal and vertical values, a
 * one-shot reset flag and gamepad vibration. The menu sets static per-player config values through
 * SetPlayerConfig: 0 or 1 selects keyboard axes and 2 to 5 selects an XInput pad. Start reads the
 * value for PNumber and resolves it once. Update then polls either the Unity input axes or the pad
 * each frame, and finishes with the reset-edge check.
 */
using UnityEngine;
using XInputDotNetPure; 

public class controllerSystem : MonoBehaviour
{
    public static int Player1Config, Player2Config = 1, Player3Config = 2, Player4Config = 3;
    public static int NumPlayers = 2; 
    public int PNumber;
    string keyH, keyV;

    public float HorizInput, VertInput;
    /// <summary>
    /// -1 marks keyboard input, and GetInputConfig replaces it only for configs 2 to 5.
    /// </summary>
    PlayerIndex pind = (PlayerIndex)(-1);
    public float rumble;

    int configVal;
	// Use this for initialization
	void Start ()
    {
        if (PNumber > NumPlayers)
        {
            this.enabled = false; 
            return; 
        }
        // Player 1, and any number outside 2 to 4, falls back to Player1Config.
        configVal = Player1Config; 
        switch(PNumber)
        {
            case 2:
            configVal = Player2Config; 
            break;
            case 3:
            configVal = Player3Config; 
            break;
            case 4:
            configVal = Player4Config; 
            break;
        }
        GetInputConfig(configVal); 
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(pind == (PlayerIndex)(-1))
        {
            HorizInput = Input.GetAxis(keyH);
            VertInput = Input.GetAxis(keyV);
            rumble = 0; 
        }
        else
        {
            HorizInput = GamePad.GetState(pind).ThumbSticks.Left.X;
            VertInput = GamePad.GetState(pind).ThumbSticks.Left.Y;
            // rumble is a countdown in seconds, capped at 1 and used as both motor strengths, so
            // setting it to 0.5 starts at strength 0.5 and fades to 0 over half a second.
            if (rumble > 0)
            {
                if (rumble > 1) rumble = 1; 
                rumble -= Time.deltaTime;
                GamePad.SetVibration(pind, rumble, rumble);
            }
            else
            {
                rumble = 0; 
                GamePad.SetVibration(pind, 0, 0);
            }
        }
        ResetPressed(); 
	}

    bool pressed; 
    public bool isResetPressed; 

    void ResetPressed()
    {
        bool resetVal = false;
        isResetPressed = false;
        // Reset keys follow the configured input: RightShift for the arrows, LeftShift for WASD, B on a pad.
        if(configVal == 0)
        {
            resetVal = Input.GetKeyDown(KeyCode.RightShift);
        }
        else if (configVal == 1)
        {
            resetVal = Input.GetKeyDown(KeyCode.LeftShift);
        }
        else
        {
            resetVal = GamePad.GetState(pind).Buttons.B == ButtonState.Pressed;
        }
        if(resetVal)
        {

            // pressed stays latched while the input is held, so isResetPressed is true only on the
            // first frame of a press, including for the pad's B button, which is read as held.
            if (!pressed)
            {
                pressed = true;
                isResetPressed = true;
            }
        }
        else
        {
            pressed = false; 
        }
    }

    void GetInputConfig(int config)
    {
        switch(config)
        {
            case 0:
            keyH = "HorizontalK1";
            keyV = "VerticalK1";
            break;
            case 1:
            keyH = "HorizontalK2";
            keyV = "VerticalK2";
            break;
            case 2:
            pind = PlayerIndex.One;
            break;
            case 3:
            pind = PlayerIndex.Two; 
            break;
            case 4:
            pind = PlayerIndex.Three;
            break;
            case 5:
            pind = PlayerIndex.Four;
            break;
        }
    }

    public static void SetPlayerConfig(int pNum, int value)
    {
        switch(pNum)
        {
            case 1:
            Player1Config = value;
            break;
            case 2:
            Player2Config = value;
            break;
            case 3:
            Player3Config = value;
            break;
            case 4:
            Player4Config = value;
            break;
        }
    }

    public void OnDestroy()
    {
        // Stops vibration so the pad does not keep rumbling after this object is destroyed.
        GamePad.SetVibration(pind, 0, 0);
    }

}

/*
 * Lets one player browse three bus models on the multiplayer menu and confirm a choice. controlN
 * picks the source: 0 and 1 read keyboard axes and keys, and higher values read the gamepad pIn.
 * Moving steps the shown bus, either per player or through the shared static globalChange in
 * single-bus mode. The select input passes currentBus to the parent multisubmenu and disables this
 * component.
 */
using UnityEngine;
using XInputDotNetPure;  
public class multiselector : MonoBehaviour
{
    public static int globalChange; 
    public int controlN;
    public TextMesh busname; 
    public string horizInput, vertInput;
    public TextMesh tm;
    multisubmenu msub;
    public GameObject[] buses = new GameObject[3];
    bool rpressed, lpressed;
    public int currentBus;
    bool selected;
	// Use this for initialization
	void Start ()
    {
        msub = transform.parent.gameObject.GetComponent<multisubmenu>();

	}

    /// <summary>
    /// multisubmenu sets this in Start for pad configs; keyboard configs keep the -1 default.
    /// </summary>
    public PlayerIndex pIn = (PlayerIndex)(-1); 
	// Update is called once per frame
    bool choseBus; 
	void Update ()
    {
        float vert;
        float horiz;
        if(controlN < 2)
            vert = Input.GetAxis(vertInput);
         else
        {
            vert = GamePad.GetState(pIn).ThumbSticks.Left.Y;
        }
        if (controlN < 2)
            horiz = Input.GetAxis(horizInput);
        else
        {
            horiz = GamePad.GetState(pIn).ThumbSticks.Left.X;
        }

        bool anyb = SelInput();
        // Selection is armed only after a frame with the select input up, so a button still held
        // from joining does not select at once.
        if(!releaseinit && !anyb)
        {
            releaseinit = true; 
        }
        if(!choseBus)
        {
            if (anyb && releaseinit)
            {
                selected = true;
                tm.text = "SELECTED";
                // Random.Range with int bounds excludes the upper one, so this plays horn1 or
                // horn2.
                bussounds.main.PlaySound("horn" + Random.Range(1, 3));
                choseBus = true;
                Debug.Log("CUR" + currentBus);
                msub.Selected(currentBus);
                this.enabled = false; 
            }

        }
        if(!selected)
        {
            float move = horiz;
            // Keyboard players steer with fixed keys that override the axis value: the arrow keys
            // for 0, and A and D for 1.
            if (controlN == 0)
            {
                if (Input.GetKey(KeyCode.LeftArrow))
                {
                    move = -1; 
                }
                else if (Input.GetKey(KeyCode.RightArrow))
                {
                    move = 1;
                }
                else move = 0;
            }
            if (controlN == 1)
            {
                if (Input.GetKey(KeyCode.A))
                {
                    move = -1;
                }
                else if (Input.GetKey(KeyCode.D))
                {
                    move = 1;
                }
                else move = 0;
            }
            
            if (multimenu.SingleBus)
            {
                SingleBusChange(move); 

            }
            else
            {

            // rpressed and lpressed latch each direction, so holding the stick steps one bus per
            // push instead of one per frame.
            if(move > 0.1)
            {
                if(!rpressed)
                {
                    bussounds.main.PlaySound("horn" + Random.Range(1,3)); 
                    buses[currentBus].SetActive(false);
                    currentBus++;
                    // Wraps around the three buses: stepping right from 2 gives 0, and stepping
                    // left from 0 gives 2.
                    currentBus %= 3;
                    buses[currentBus].SetActive(true);
                    ChangeBusName();

                    rpressed = true;
                }
            }
            else
            {
                rpressed = false; 
            }

            if(move < -0.1)
            {
                if(!lpressed)
                {
                    bussounds.main.PlaySound("horn" + Random.Range(1, 3)); 
                    buses[currentBus].SetActive(false);
                    currentBus--;
                    if (currentBus < 0)
                        currentBus += 3;
                    buses[currentBus].SetActive(true);
                    ChangeBusName();
                    lpressed = true;
                }
            }
            else
            {
                lpressed = false; 
            }

            }
        }
	}

    void SingleBusChange(float x)
    {
        if(x > 0.1)
        {
            if(!rpressed)
            {
                 bussounds.main.PlaySound("horn" + Random.Range(1,3));
                 globalChange++;
                rpressed = true;
            }
        } else rpressed = false; 

        if(x < -0.1)
        {
            if(!lpressed)
            {
                bussounds.main.PlaySound("horn" + Random.Range(1,3));
                globalChange--; 
                lpressed = true;
            }
        } else lpressed = false; 

        // Brings the value into 0 to 2: -1 becomes 2, and 3 becomes 0 through the modulo.
        if(globalChange < 0)
        {
            globalChange += 3; 
        }
        globalChange %= 3;
        // Every selector still choosing in single-bus mode follows globalChange, so a step by one
        // player also changes the bus the others show on their next Update.
        if(currentBus != globalChange)
        {
            buses[currentBus].SetActive(false);
            currentBus = globalChange;
            buses[currentBus].SetActive(true);
            ChangeBusName(); 

        }
    }

    void ChangeBusName()
    {
        if (currentBus == 0)
        {
            busname.text = "Mr. Bus";
        }
        else if (currentBus == 1)
        {
            busname.text = "Sir Bus";
        }
        else if (currentBus == 2)
        {
            busname.text = "Ultra Bus"; 
        }
    }

    bool releaseinit; 
    bool SelInput()
    {
        switch (controlN)
        {
            case 0:
            return Input.GetKeyDown(KeyCode.UpArrow);
            case 1:
            return Input.GetKeyDown(KeyCode.W);
            default:
            // Pad configs 2 to 5 map to PlayerIndex values 0 to 3 by subtracting 2; the A button
            // is read as held, not as a fresh press.
            return GamePad.GetState((PlayerIndex)(controlN - 2)).Buttons.A == ButtonState.Pressed; 
        }
    }
}

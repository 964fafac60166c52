/*
 * Drives the map cursor across a graph of selector nodes linked left, right, up and down. Arrow
 * keys or the joystick move it, updating the level name, description, minibus sprite and direction
 * arrows; Jump enters the level by handing its scene name to owFadeout and disabling this
 * component, and Fire1 or Fire2 go back to intro3. The static savedCurrent keeps the last entered
 * scene name across scene loads, and Start searches the graph for it so the cursor reopens on that
 * level.
 */
using UnityEngine;

public class buspicker : MonoBehaviour {

    public selector current;

    public TextMesh levelname;
    public TextMesh leveldescript;
    private string leveltoload;
    public busanim busa;

    private bool hclick = false;
    private bool vclick = false;
    public GameObject[] arrows = new GameObject[4];

    private bool noisefix;

    public static string savedCurrent = string.Empty;
	// Use this for initialization
	void Start ()
    { 
        if (savedCurrent != string.Empty)
        {
            SearchForName(savedCurrent,current);
        }
        GetInfo();
    
        
	}
	
    /// <summary>
    /// Depth-first search from node through its four links; the searched flag marks visited nodes
    /// so links pointing back do not recurse forever. If nothing matches, current stays on the
    /// starting node.
    /// </summary>
    private void SearchForName(string lName,selector node)
    {
        if (node == null || node.searched == true) return;

        Debug.Log(lName + " " + node.scenename);

        node.searched = true;

        if (node.scenename.Equals(lName))
        {
            current = node;
            return;
        }

        SearchForName(lName, node.leftselect);
        SearchForName(lName, node.rightselect);
        SearchForName(lName, node.upselect);
        SearchForName(lName, node.downselect);
    }




	// Update is called once per frame
	void Update () {

        transform.position = current.transform.position;

        int move_right = 0,move_up=0;

        float xs = Input.GetAxis("JHorizontal");
        float ys = Input.GetAxis("JVertical");

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            move_right = 1;
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            move_right = -1;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            move_up = 1;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            move_up = -1;
        }

        // Stick moves use a latch: a push past 0.5 moves once and sets both hclick and vclick, and
        // no further stick move happens until each axis has come back inside ±0.3 to clear its
        // flag.
        if (xs > 0.5f)//Right
        {
            if (!hclick && !vclick)
            {
                move_right = 1;
                hclick = vclick = true;

            }
        }
        else
        if (xs < -0.5f)
        {
            if (!hclick && !vclick)
            {
                move_right = -1;
                hclick = vclick = true;

            }
        }
        else if (xs > -0.3f && xs < 0.3f)
        {
            hclick = false;
        }

        //Up and down ys
        if (ys > 0.5f)
        {
            if (!hclick && !vclick)
            {
                // A positive JVertical reading moves down and a negative one moves up.
                move_up = -1;
                hclick = vclick = true;

            }
        }
        else
        if (ys < -0.5f)
        {
            if (!hclick && !vclick)
            {
                move_up = 1;
                hclick = vclick = true;

            }
        }
        else if (ys > -0.3f && ys < 0.3f)
        {
            vclick = false;
        }


        // Keyboard moves set the latch too, and a horizontal and a vertical move in the same frame
        // are both applied in turn.
        if (move_right == 1)
        {
            hclick = vclick = true;
            Move(current.rightselect);
        }
        if (move_right == -1)
        {
            hclick = vclick = true;
            Move(current.leftselect);
        }
        if (move_up == 1)
        {
            hclick = vclick = true;
            Move(current.upselect);
        }
        if (move_up == -1)
        {
            hclick = vclick = true;
            Move(current.downselect);
        }

        
        if (Input.GetButtonDown("Jump")) //If SELECT
        {

            // Locked nodes only play a sound; otherwise the scene name is remembered for the
            // return trip, the level number is published to ProgressController, and owFadeout
            // takes over the scene change while this component stops reading input.
            if (current.preventEnter)
            {
                bussounds.main.PlaySound("cantmove");
            }
            else
            {
                savedCurrent = leveltoload;
                ProgressController.CurrentLevel =  current.LevelNumber;
                owFadeout.main.enabled = true;
                owFadeout.main.leveltoload = leveltoload;
                this.enabled = false;                
            }
        }
        if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire2"))
        {
            Application.LoadLevel("intro3");
        }

        // noisefix is cleared only when both axes read exactly zero.
        if (xs == 0 && ys == 0)
            noisefix = false;

	}

    /// <summary>
    /// A null link does nothing; a disabled selector blocks the move and plays "cantmove" once
    /// until noisefix is cleared.
    /// </summary>
    void Move(selector s)
    {
        if (s != null)
        {
            
            if (!s.enabled)
            {
                if (!noisefix)
                    bussounds.main.PlaySound("cantmove");
                noisefix = true;
                return;
            }

            current = s;
            bussounds.main.PlaySound("move");
            GetInfo();
        }
    }

    void GetInfo()
    {
        levelname.text = current.LevelName;
        leveldescript.text = current.Description;
        leveltoload = current.scenename;
        busa.SetBus(current.bustype);
        transform.position = current.transform.position;
        //Change sprites of arrows..

        if (current.upselect != null)
        {
            // Arrow slots: 0 up, 1 right, 2 down, 3 left, each shown only when that link exists.
            arrows[0].SetActive(true);
        }
        else
        {
            arrows[0].SetActive(false);
        }

        if (current.rightselect != null)
        {
            arrows[1].SetActive(true);
        }
        else
        {
            arrows[1].SetActive(false);
        }
        if (current.downselect != null)
        {
            arrows[2].SetActive(true);
        }
        else
        {
            arrows[2].SetActive(false);
        }
        if (current.leftselect != null)
        {
            arrows[3].SetActive(true);
        }
        else
        {
            arrows[3].SetActive(false);
        }
    }
}

/*
 * Closes the map with a trail of blocks and then loads the chosen scene. Start disables the
 * component, so Update only runs after buspicker enables it and sets leveltoload; the first such
 * frame stops the song and plays "closing".
 */
using UnityEngine;

public class owFadeout : MonoBehaviour {

    public static owFadeout main;
    public GameObject fBlock;

    /// <summary>
    /// The trail starts at (11, 12) heading down and turns down, left, up, right in that order;
    /// each 0.02 s tick places steps/2 + 1 blocks, e.g. 23, then 22 twice, as steps drops by one
    /// per tick.
    /// </summary>
    int x = 11;
    int y = 12;

    int dx = 0;
    int dy = -1;
    int steps = 44;
    private float t = 0;
    bool startsound = false;
    public string leveltoload = string.Empty;
    //ONLY ON COMPLETE
    public GameObject spawnOnComplete;

    void Awake()
    {
        main = this;
    }

	// Use this for initialization
	void Start ()
    {
        enabled = false;
	}

    private int placed=0;

	// Update is called once per frame
	void Update () {

        if (!startsound)
        {
            bussounds.main.StopSong();
            bussounds.main.PlaySound("closing");
            startsound = true;
        }
	
        t+=Time.deltaTime;
        if (t > 0.02f)
        {
            for (int i = 0; i <= steps/2; i++)
            {
                
                GameObject newBlock = Instantiate(fBlock,new Vector2(x,y), Quaternion.identity) as GameObject;
                newBlock.transform.parent = transform;
                // Each new block moves just after any children the object had before, ahead of all
                // earlier blocks.
                newBlock.transform.SetSiblingIndex(this.transform.childCount-1-(placed++));
                if (x == 0 && y == 0)
                {
                    this.enabled = false;
                    Application.LoadLevel(leveltoload);
                }
                x+=dx;
                y+=dy;
                
            }
            if (dx == -1)
            {
                dx = 0;
                dy = 1;
            }
            else
                if (dx == 1)
                {
                    dx = 0;
                    dy = -1;
                }
                else
                    if (dy == -1)
                    {
                        dx = -1;
                        dy = 0;

                    }
                    else
                    {
                        dx = 1;
                        dy = 0;

                    }

            steps--;
            t = 0;
        }



	
	}
}

/*
 * Runs a trick round. It gives trick buses a static main to register with and turns on one
 * multitrix per player. When the mission clock times out, it finds the highest fare: a tie resets
 * the clock, otherwise it records the winner and shows the win text.
 */
using UnityEngine;

public class trickRound : MonoBehaviour {

    public static trickRound main = null;

    public multitrix[] mtricks = new multitrix[4];
    public multitrix alttrick1;
    public multitrix alttrick2;

    public missionclock clock;
    
    public winui win;

    void Awake()
    {
        main = this;
    }

	// Use this for initialization
	void Start () {
	    // With more than two players, the first two slots use the other scorers.
	    if(controllerSystem.NumPlayers > 2)
        {
            mtricks[0] = alttrick1;
            mtricks[1] = alttrick2;
        }

        // NumPlayers must not exceed 4, the array's size.
        for (int i = 0; i < controllerSystem.NumPlayers; ++i)
            mtricks[i].gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
        if(clock.timeout)
        {
            int maxAmt = -1; // Below any fare, so all at zero is a tie too
            int index = -1;

            bool tie = false;

            // Strict > keeps the first highest; an equal later fare sets tie, and a strictly
            // higher one clears it. For example, fares 50, 80, 80 give index 1 with a tie.
            for(int i = 0; i < 4; ++i)
            {
                if (mtricks[i] == null)
                    continue;

                if(mtricks[i].f.Amount > maxAmt)
                {
                    index = i;
                    maxAmt = mtricks[i].f.Amount;
                    tie = false;
                }
                else if(mtricks[i].f.Amount == maxAmt && index != -1)
                {
                    tie = true;
                }
            }

            if(tie)
            {
                // A tie names no winner; the clock is reset and the check runs again at its next
                // timeout.
                clock.ResetTime(0, 15);
            }
            else
            {
                // Player numbers start at 1, so slot 0 is player 1.
                results.winner = index + 1;
                results.wintype = busSpawnPoint.GetPlayerConfig(index + 1);
                win.enabled = true;
                win.transform.GetChild(0).GetComponent<TextMesh>().text = "PLAYER " + (index + 1) + " WON!";
            }
        }
	}

    public void AddBusToTrick(mdrive1 b, int ind)
    {
        // ind indexes mtricks directly, so it must be 0 to 3.
        mtricks[ind].bus = b;
    }
}

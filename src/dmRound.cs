/*
 * Runs a deathmatch round: per-player lost flags for this round, and scores kept in statics across
 * scene loads. Start lays out one token per point for each player. Lose and Unlose, called with
 * 1-based player numbers, set and clear the flags. Once all but one active player are out, the
 * survivor is announced and scored once. Reaching 3 points records the results and clears the
 * scores.
 */
using UnityEngine;
using UnityEngine.UI; 

public class dmRound : MonoBehaviour
{
    public static dmRound main;
    public static bool[] PlayerLost = new bool[4];
    public static int[] scores = new int[4];
    public loseui loserz; 
    public winui winnerz;
    public GameObject goToResults;
    public GameObject token;
    void Awake()
    {
        main = this;
        // A new round starts with nobody out.
        PlayerLost = new bool[4];
    }
	// Use this for initialization
	void Start ()
    {
        // Two players get a top row and a bottom row; otherwise the four corner rows are offset
        // sideways in proportion to the screen aspect ratio.
        if(controllerSystem.NumPlayers == 2)
        {
            SpawnTokens(scores[0], new Vector2(0, 18.5f));
            SpawnTokens(scores[1], new Vector2(0, -18.5f));
        }
        else
        {
            float ratio = (float)Screen.width / (float)Screen.height;
            SpawnTokens(scores[0], new Vector2(ratio * -9.25f, 18.5f));
            SpawnTokens(scores[1], new Vector2(ratio * 9.25f, 18.5f));
            SpawnTokens(scores[2], new Vector2(ratio * -9.25f, -18.5f));
            SpawnTokens(scores[3], new Vector2(ratio * 9.25f, -18.5f));
        }
	}

    void SpawnTokens(int n, Vector2 pos)
    {
        if (n == 0) return;
        // Tokens are 2.5 units apart and centred on pos: for n = 3 the width is 5, giving x
        // offsets of -2.5, 0 and 2.5.
        float width = (n - 1) * 2.5f; 
        for(int i = 0; i < n; i++)
        {
            GameObject go = Instantiate(token) as GameObject;
            
            go.transform.parent = token.transform.parent; 
            go.transform.localPosition = new Vector3(pos.x - width/2 + (2.5f*i),
                pos.y, token.transform.localPosition.z); 
            go.SetActive(true); 
        }
    }
	// Update is called once per frame
	void Update ()
    {	
	}

    bool pointawarded; 
    public void Lose(int n)
    {
        PlayerLost[n-1] = true;


        int total = 0;
        // id ends as the 1-based number of the highest player not marked lost.
        int id = 0; 

        for(int i = 0; i < controllerSystem.NumPlayers; i ++ )
        {
            if (PlayerLost[i])
                total++;
            else id = i + 1; 
        }
        if(total == controllerSystem.NumPlayers - 1)
        {
            winnerz.enabled = true; 
            winnerz.transform.GetChild(0).GetComponent<TextMesh>().text = "PLAYER " + id + " WON!";
            // pointawarded stops further Lose calls after the decision from scoring again.
            if(!pointawarded)
            {
                scores[id-1]++;
                pointawarded = true;
                if(scores[id-1] >= 3)
                {
                    results.winner = id;
                    switch(id)
                    {
                        case 1:
                        results.wintype = busSpawnPoint.Player1BusSelection;
                        break;
                        case 2:
                        results.wintype = busSpawnPoint.Player2BusSelection;
                        break;
                        case 3:
                        results.wintype = busSpawnPoint.Player3BusSelection;
                        break;
                        case 4:
                        results.wintype = busSpawnPoint.Player4BusSelection;
                        break;
                    }
                    winnerz.activateAfterWin = goToResults;
                    // Scores are cleared only after winner and wintype are stored, so the next
                    // match starts from zero.
                    scores = new int[4]; 
                }
            }
            this.enabled = false; 
        }

    }

    public void Unlose(int n)
    {
        PlayerLost[n - 1] = false;
    }


}

/*
 * Node of the map graph: its four links, level text, bus type and scene name are read by
 * buspicker. Nodes with a LevelNumber of 0 or more ask WorldProgress.main for their state in Start
 * and place a marker 0.666 units to their right: a flag when complete, a star when secret, a gold
 * flag when completesecret, nothing otherwise.
 */
using UnityEngine;

public class selector : MonoBehaviour {

    //CONFIG
    public selector leftselect;
    public selector rightselect;
    public selector upselect;
    public selector downselect;

    public string LevelName;
    public string Description;
    public int bustype;
    public string scenename;
    public bool preventEnter = false;
    public int LevelNumber = -1; 

    public bool searched = false; //Don't touch

	// Use this for initialization
	void Start () {


        if (LevelNumber > -1)
        {
            //Spawn Flag
            ProgressController.LevelState ns = WorldProgress.main.GetLevelState(LevelNumber);
            Debug.Log(ns);
            if (ns == ProgressController.LevelState.complete)
                WorldProgress.main.SpawnFlag(transform.position + (Vector3.right * 0.666f));
            else if (ns == ProgressController.LevelState.secret)
                WorldProgress.main.SpawnStar(transform.position + (Vector3.right * 0.666f));
            else if (ns == ProgressController.LevelState.completesecret)
                WorldProgress.main.SpawnGoldFlag(transform.position + (Vector3.right * 0.666f));
                
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Per-map access point for level states and marker prefabs, published through the static main so
 * each selector can query it in Start. A WorldNumber of -1 marks a special map: every level
 * reports unlocked and ProgressController.LastWorld keeps its previous world.
 */
using UnityEngine;

public class WorldProgress : MonoBehaviour {

    public static WorldProgress main;
    public GameObject flag;
    public GameObject goldflag;
    public GameObject starobj;

	public int WorldNumber; //For Specific levels
	// Use this for initialization

    void Awake()
    {
        // Set in Awake so that main is ready before the selectors' Start methods run.
        main = this;
        if (WorldNumber != -1) ProgressController.LastWorld = WorldNumber; //Special levels keep the last world
    }

    public ProgressController.LevelState GetLevelState(int number)
    {
        Debug.Log("PROG " + WorldNumber + " " + number);
        if (WorldNumber == -1) return ProgressController.LevelState.unlocked;
        return ProgressController.GetLevelState(WorldNumber, number);
    }

    public void SpawnFlag(Vector3 pos)
    {
        // The prefab is copied, placed and activated, so the template itself can stay inactive in
        // the scene.
        GameObject nFlag = Instantiate(flag) as GameObject;
        nFlag.transform.position = pos;
        nFlag.SetActive(true);
    }

    public void SpawnGoldFlag(Vector3 pos)
    {
        GameObject nFlag = Instantiate(goldflag) as GameObject;
        nFlag.transform.position = pos;
        nFlag.SetActive(true);
    }

    public void SpawnStar(Vector3 pos)
    {
        GameObject nFlag = Instantiate(starobj) as GameObject;
        nFlag.transform.position = pos;
        nFlag.SetActive(true);
    }

	void Start ()
    {
        if (WorldNumber == -1) return; //Special levels
		//Save the last accessed world into ProgressController.LastWorld
        ProgressController.LastWorld = WorldNumber;
	}
	
	
	void Update ()
    {
	
	}
}

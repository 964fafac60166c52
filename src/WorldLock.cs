/*
 * Unlocks a world gate on the map once enough levels of the current world are complete: it swaps
 * in the unlocked sprite and lets the selector be entered, otherwise it shows progress such as
 * "2/5 levels needed!".
 */
using UnityEngine;

public class WorldLock : MonoBehaviour {

    public int LevelsToUnlock = 1; //REQUIRED number
    public Sprite unlockedSprite;


	// Use this for initialization
	void Start () {
        int LevelsCompleted = ProgressController.LevelsComplete[ProgressController.LastWorld - 1];
         
        if (LevelsCompleted >= LevelsToUnlock)//Unlocked
        {
            GetComponent<SpriteRenderer>().sprite = unlockedSprite;
            GetComponent<selector>().preventEnter = false;
        }
        else
        {
            GetComponent<selector>().Description = LevelsCompleted + "/" + LevelsToUnlock + " levels needed!";//LOCKED
        }
	}
	
    //CHEAT MODE
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.U))
        {
            LevelsToUnlock = 0;
            Start();
        }
	}
}

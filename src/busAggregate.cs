/*
 * Keeps a scene-wide list of spawned buses, reachable through the static main set in Awake, and
 * attaches a mode-specific component to each bus as it is added.
 */
using UnityEngine;
using System.Collections;
public class busAggregate : MonoBehaviour {
    public static busAggregate main;
    public int GameMode;// 1 = DM 2 = Traffic Trix
    ArrayList busses;
	// Use this for initialization
    void Awake()
    {
        busses = new ArrayList();

        main = this;
    }
	void Start () {

	
	}
	
    public void AddBus(GameObject go, int n)
    {
        busses.Add(go);
        switch (GameMode)
        {
            case 1:
                go.AddComponent<dmLoser>();
            break;
            case 2:
                // Spawn points pass 1-based player numbers, so player 1 gets index 0.
                go.AddComponent<trickBusLocal>().index = n - 1; 
            break;
        }
        
    }

    public void AddComponentToBusses<T>() where T : Component
    {
        foreach(GameObject go in busses)
        {
            go.AddComponent<T>(); 
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class trickBusLocal : MonoBehaviour {

    public int index;

    // Use this for initialization
    void Start()
    {
        // For objects present at load, this relies on trickRound.Awake having set main. index must
        // be 0-3.
        trickRound.main.AddBusToTrick(GetComponent<mdrive1>(), index);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

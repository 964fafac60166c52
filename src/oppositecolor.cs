using UnityEngine;

public class oppositecolor : MonoBehaviour {

    public SpriteRenderer other;
    private SpriteRenderer r;

	// Use this for initialization
	void Start () {
	    r = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	    // Copies the other sprite's colour with its channels rotated and alpha kept, so (1, 0.5,
	    // 0) becomes (0.5, 0, 1).
	    Color c = other.color;
        float tempr = c.r;
        c.r = c.g;
        c.g = c.b;
        c.b = tempr;

        r.color = c;
	}
}

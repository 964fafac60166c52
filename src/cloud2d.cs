/*
 * Moves a cloud sprite right at a random speed between 1 and maxspeed and shifts it back 36 units
 * once x passes 18; its opacity is |y| / 10, so y = -5 gives alpha 0.5 and clouds near y = 0 are
 * nearly clear.
 */
using UnityEngine;

public class cloud2d : MonoBehaviour {

    private float speed;
    public float maxspeed = 5.0f;

    // Use this for initialization
    void Start()
    {
        speed = Random.Range(1.0f, maxspeed);

        float alpha;
        Color col;
        Vector3 pos = transform.position;
        alpha = -pos.y/10;

        col = GetComponent<SpriteRenderer>().color;
        GetComponent<SpriteRenderer>().color = new Color(col.r, col.g, col.b, alpha);


        if (pos.y > 0)
        {
            alpha = transform.position.y / 10;
            GetComponent<SpriteRenderer>().color = new Color(col.r, col.g, col.b, alpha);

        }


    }
	
	// Update is called once per frame
	void Update () {
        transform.Translate(speed*Time.deltaTime, 0, 0);

        if (transform.position.x > 18)
            transform.Translate(-36, 0, 0);
	}
}

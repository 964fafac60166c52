/*
 * Animates the minibus icon by toggling between sprites 2k and 2k+1 from Sprites/MiniBus every 0.4
 * s, where k is the bus type passed to SetBus.
 */
using UnityEngine;

public class busanim : MonoBehaviour {
    Sprite[] sprites;
    SpriteRenderer sr;
    /// <summary>
    /// Starting above 0.4 makes the first Update swap at once; from n = -1 that lands on sprite 0.
    /// </summary>
    float t = 100f;
    int n = -1;

    
    // Use this for initialization
    void Start () {
        sprites = Resources.LoadAll<Sprite>("Sprites/MiniBus");
        sr = GetComponent<SpriteRenderer>();
    }
    
    // Update is called once per frame
    void Update () {
        t += Time.deltaTime;
        if (t > 0.4f)
        {
            if (n % 2 == 1)
                n--;
            else
                n++;
            sr.sprite = sprites[n];

            t = 0;
        }
	}

    public void SetBus(int typebus)
    {
        n = typebus * 2;
        if (sprites != null && n >= 0 && n < sprites.Length && sprites[n] != null)
            if (sr != null)
                sr.sprite = sprites[n];
    }

}

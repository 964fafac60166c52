/*
 * Sets each camera's viewport at startup from controllerSystem.NumPlayers. Up to two players get
 * stacked halves, and more players get four quadrants. With exactly three players, the fourth
 * quadrant's camera is moved far overhead with a narrow field of view, and minimap.main is shifted
 * and doubled in size.
 */
using UnityEngine;

public class multicam : MonoBehaviour {

	public Camera[] cams = new Camera[4];
	// Use this for initialization
	void Start () {
		if (controllerSystem.NumPlayers <= 2) {
						// A Rect here is x, y, width and height in viewport fractions, so cams[0]
						// takes the top half.
						cams [0].rect = new Rect (0.0f, 0.5f, 1f, 0.5f);
						cams [1].rect = new Rect (0.0f, 0.0f, 1f, 0.5f);
				} else {
						cams [0].rect = new Rect (0.0f, 0.5f, 0.5f, 0.5f);
						cams [1].rect = new Rect (0.5f, 0.5f, 0.5f, 0.5f);
						cams [2].rect = new Rect (0.0f, 0.0f, 0.5f, 0.5f);
						cams [3].rect = new Rect (0.5f, 0.0f, 0.5f, 0.5f);

						if (controllerSystem.NumPlayers == 3) {
								cams [3].fieldOfView = 10f;
								cams [3].transform.position = new Vector3 (0f, 10000f, -10f);
								cams [3].transform.rotation = Quaternion.identity;
								
								// This is the screen aspect ratio. At 1920 by 1080 it is about
								// 1.78, which moves the minimap about 17.8 units along its x axis.
								float ratio = (float)Screen.width / (float)Screen.height;

								minimap.main.transform.Translate (10f*ratio, -10f, 0f);
								minimap.main.transform.localScale *= 2f;

			}
				
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}

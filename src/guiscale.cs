/*
 * Scales a GUITexture's inset from a 320 by 240 design size to the screen; a 640-wide screen
 * doubles its width.
 */
using UnityEngine;

public class guiscale : MonoBehaviour {
	
	private float tw;
	private float th;
	private float width = 320.0f;
	private float height = 240.0f;
	
	void Start() {
		tw = guiTexture.pixelInset.width;
		th = guiTexture.pixelInset.height;
	}
	
	void OnGUI() {
		float rx = Screen.width / width;
		float ry = Screen.height / height;
		
		guiTexture.pixelInset = new Rect(0f, 0f, tw * rx, th * ry);
	}
}

/*
 * Draws a texture as immediate-mode GUI, rotated and scaled about its own centre. It is placed
 * from the transform's local x and y, read as fractions of the screen size.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIRotatable : MonoBehaviour {
	public Texture2D texture;
	public float angle;
	public Vector2 size = new Vector2(128,128);

	private Rect rect;
	private Vector2 pivot;
	private Vector2 pos = new Vector2(0,0);
	private float rescaleX = 1, rescaleY = 1;

	void Start () {
		UpdateSettings();
	}
	
	void UpdateSettings () {
		// Example: localPosition (0.5, 0.25) on a 1920x1080 screen gives pos (960, 270), and rect
		// is centred there.
		pos = new Vector2(transform.localPosition.x*Screen.width, transform.localPosition.y*Screen.height);
		rect = new Rect(pos.x-size.x*0.5f, pos.y-size.y*0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}
	
	void OnGUI () {
		// In the editor, placement is recomputed on every GUI pass. In a player it is fixed once
		// at Start.
		if (Application.isEditor) UpdateSettings();
		Matrix4x4 temp = GUI.matrix;

		GUIUtility.RotateAroundPivot(angle, pivot);
		GUIUtility.ScaleAroundPivot(new Vector2(rescaleX, rescaleY), pivot);
		GUI.DrawTexture(rect, texture);
		
		// Restoring the saved matrix stops this rotation and scale from reaching GUI drawn
		// afterwards.
		GUI.matrix = temp;
	}

	public void SetScale(float x, float y)
	{
		rescaleX = x;
		rescaleY = y;
	}
}

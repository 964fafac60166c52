using UnityEngine;

/// <summary>
/// A building wall. GenBuildings sets its sound set (1 for glass); when it is destroyed, it asks its
/// floor (its parent) to check whether the storey above should fall.
/// </summary>
public class wall : MonoBehaviour {

	public int wallsoundtype;

	void OnDestroy () {
		if (transform.parent != null)
			transform.parent.gameObject.SendMessage("CheckFloor");
	}
}

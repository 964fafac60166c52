using UnityEngine;

/// <summary>
/// The outcome of a multiplayer match: dmRound and trickRound write the winning player and that
/// player's bus type.
/// </summary>
public class results : MonoBehaviour {

	public static int winner;
	public static int wintype;
}

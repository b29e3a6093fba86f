using UnityEngine;

/// <summary>
/// The chosen level's number, read by the loading bar to load "level" plus it.
/// </summary>
public class LevelSelection : MonoBehaviour {
	public static int lnumber;
}

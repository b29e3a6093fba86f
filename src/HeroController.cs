using UnityEngine;

/// <summary>
/// The hero's level state, reset by lvlStart at each level start.
/// </summary>
public class HeroController : MonoBehaviour {
	public static int carcount;
	public static bool islevelcomplete;
	public static bool isBomb;
}

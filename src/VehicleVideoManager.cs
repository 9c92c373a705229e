using UnityEngine;

/// <summary>
/// A car unlocked by a rewarded video. No video path is in the game, so the flag stays false.
/// </summary>
public class VehicleVideoManager : MonoBehaviour {

	public static bool videounlock;
}

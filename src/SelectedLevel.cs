using UnityEngine;

/// <summary>
/// The type of UIInputHandler.selectedLevelRefs, which nothing reads.
/// </summary>
public class SelectedLevel : MonoBehaviour {

}

using UnityEngine;

/// <summary>
/// Set when the car reaches the end of the level; the end-of-race panel then shows its instruction.
/// </summary>
public class IsLevelCompleteTrigger : MonoBehaviour {
	
public static bool isLevelCompleteCollide;
}

using UnityEngine;

/// <summary>
/// The race's state that the showroom and the end-of-race panel read and set. The race itself is not part
/// of this project.
/// </summary>
public class Horse_Run : MonoBehaviour {
	
public static bool IsGameOver;
public static bool GameOverGUI;
public static bool isLevel1;
public static bool isLevel2;
public static bool isLevel3;
public static bool isLevel4;
public static int minutes;
public static int seconds;
public static int isFalutValue;
public static int currentCash;
}

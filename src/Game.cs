/*
 * Static game state shared across the program; SaveGameSettings writes the coins and theme-unlock
 * flag to PlayerPrefs, but not isReadyForAppStore.
 */
using UnityEngine;

public static class Game {

	public static int noOfCoinsLeft = 0;
	public static int isAllThemeUnlocked = 0;
	public static bool isReadyForAppStore = true;

	internal static void SaveGameSettings () {
		PlayerPrefs.SetInt ("No Of Coins Left", noOfCoinsLeft);
		PlayerPrefs.SetInt ("Is All Theme Unlocked", isAllThemeUnlocked);
	}
}

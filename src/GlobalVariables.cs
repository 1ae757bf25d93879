/*
 * Statics shared by every scene: what to load next, the goat, theme and mode, and the names of
 * PlayerPrefs keys.
 */
using UnityEngine;

public class GlobalVariables {

	public static string g_sSceneToBeLoaded = "";
	public static bool g_bIsAnimationAvaliable = false;
	public static int g_iCurrentGoatSelected = 1;
	public static eGAME_THEME mGameTheme = eGAME_THEME.VILLAGE;
	public static eGAMEPLAY_MODE mGamePlayMode = eGAMEPLAY_MODE.TASK;

	// PlayerPrefs key names
	public static string g_sCurrentScore = "CurrentScore";
	public static string g_sTotalPointsScored = "TotalPointsScored";
	public static string g_sAchievementBool = "AchievementUnlocked";
	public static string g_sAchievementCurVal = "AchievementCurVal";
	/// <summary>
	/// The key is suffixed with the numbers 1 to 10, as AchievementsHandler.Awake writes each
	/// target.
	/// </summary>
	public static string g_sAchievementTarget = "AchievementTarget";
}

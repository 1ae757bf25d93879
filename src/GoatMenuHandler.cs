using UnityEngine;

public class GoatMenuHandler : MonoBehaviour {

	private static GoatMenuHandler _instance = null;

	public static GoatMenuHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (GoatMenuHandler)FindObjectOfType(typeof(GoatMenuHandler));
			}
			return _instance;
		}
	}

	public static bool isRetryPress;

	/// <summary>
	/// Called when the loading page closes on this scene. After a Retry (or Next) it loads the level of the
	/// current theme and mode again.
	/// </summary>
	public void GoatMenuScene()
	{
		if (isRetryPress)
		{
			isRetryPress = false;
			if (GlobalVariables.mGameTheme == eGAME_THEME.CITY)
			{
				GlobalVariables.g_sSceneToBeLoaded = "City_Theme";
			}
			else if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
			{
				GlobalVariables.g_sSceneToBeLoaded = "Village_Theme";
			}
			else
			{
				GlobalVariables.g_sSceneToBeLoaded = "Village_ThemeFreeMode";
			}
			Application.LoadLevel("LoadingScene");
		}
	}
}

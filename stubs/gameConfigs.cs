// Stand-in for the publisher's ad and cross-promotion SDK (gameConfigs, GameConfigs2015, PlusButtonsAPIExample):
// each prints what it was asked; no ad, page or button is shown.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string INGAME_page = "INGAME_page", MENU_page = "MENU_page", LEVELFAIL_page = "LEVELFAIL_page", LEVELCOMPLETE_page = "LEVELCOMPLETE_page";

	void Awake ()
	{
		mee = this;
	}

	public void runActions (string page, int value)
	{
		Debug.Log ("gameConfigs: runActions " + page);
	}
}

public static class GameConfigs2015
{
	public static void moreGames ()
	{
		Debug.Log ("GameConfigs2015: moreGames");
	}

	public static void share ()
	{
		Debug.Log ("GameConfigs2015: share");
	}
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake ()
	{
		mee = this;
	}

	public void ShoweButtons ()
	{
		Debug.Log ("PlusButtonsAPIExample: ShoweButtons");
	}
}

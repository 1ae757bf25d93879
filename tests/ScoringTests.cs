/*
 * Checks scoring and task progress. Hits are sent as commands, the current and total scores are
 * read back from PlayerPrefs, and the floating score labels, task flags and win sequence are
 * asserted.
 */
using System;
using UnityEngine;
using Xunit;

public class ScoringTests
{
	static int Score { get { return PlayerPrefs.GetInt (GlobalVariables.g_sCurrentScore); } }

	static int Total { get { return PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored); } }

	[Fact]
	public void HitsScoreOnlyInPlayStateWithAFloatingLabel ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("tutorialIndex", 1);
		PlayerPrefs.SetInt (GlobalVariables.g_sTotalPointsScored, 1000);
		// Escape pauses the game before the hits, so none of them may score.
		Play.Run ("wait 9", "tap 640 400", "key escape", "hit FRUIT_SHOP", "hit car", "hit goat");
		Assert.Equal (0, Score);
		Play.Run ("tap pause_Close", "wait 1");
		// Removing existing Score objects ensures the label found below comes from the next hit.
		Destroy (Play.All ("Score"));

		Play.Run ("hit FRUIT_SHOP");
		GameObject label = Play.Obj ("Score");
		Assert.Equal ("+20", label.GetComponent<TextMesh> ().text);
		Assert.Equal ("20", Play.Obj ("DisplayScore").GetComponent<GUIText> ().text);
		Play.Run ("hit car", "hit human", "hit goat");
		// Shop 20, car 25, human 20 and goat 20 make 85.
		Assert.Equal (20 + 25 + 20 + 20, Score);
		// The total started at 1000, so it must now read 1085.
		Assert.Equal (1000 + Score, Total);

		Play.Run ("wait 1.1");
		// About 1.1 seconds in, the label has risen to height 1 and faded to roughly half alpha.
		Assert.Equal (1.0f, label.transform.position.y, 3);
		Assert.InRange (label.GetComponent<TextMesh> ().color.a, 0.4f, 0.6f);
		Play.Run ("wait 1");
		// A destroyed Unity object compares as false, so this checks that the label is gone.
		Assert.False (label);
	}

	/// <summary>
	/// Unity defers Destroy to the end of the frame, so a short wait lets the objects go before the
	/// next lookup.
	/// </summary>
	static void Destroy (GameObject[] objects)
	{
		Array.ForEach (objects, UnityEngine.Object.Destroy);
		Play.Run ("wait 0.02");
	}

	[Fact]
	public void AllFourTasksDoneWinTheLevel ()
	{
		Play.Level ();
		Play.Run ("hit FRUIT_SHOP", "hit CART", "hit BANANA_TREE", "hit SUNFLOWER", "hit SUNFLOWER");
		// Tasks 0, 2 and 3 are done and task 1 is open, so play continues until the next CART hit.
		Assert.Equal (new [] { "1", "0", "1", "1" }, TaskHandler.Instance.TASK);
		Assert.Equal (eGAME_STATE.PlayState, Play.Game.mGameState);
		Play.Run ("hit CART");
		Assert.Equal (eGAME_STATE.GameWinState, Play.Game.mGameState);
		Assert.False (Play.Obj ("InGameUI").activeSelf);
		Play.Run ("wait 1.4");
		// The LevelComplete page appears between 1.4 and 1.6 seconds after the win.
		Assert.False (Play.Obj ("LevelComplete").activeSelf);
		Play.Run ("wait 0.2");
		Assert.True (Play.Obj ("LevelComplete").activeSelf);
		Assert.Contains ("ShoweButtons", Play.Log);
		Assert.DoesNotContain ("LEVELCOMPLETE_page", Play.Log);
		Play.Run ("wait 2.5");
		// The level-complete page message is logged only after a further 2.5 seconds.
		Assert.Contains ("runActions LEVELCOMPLETE_page", Play.Log);
	}

	[Fact]
	public void TaskTargetsFollowTheCurrentTaskSet ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("taskIndex", 3);
		PlayerPrefs.SetInt ("tutorialIndex", 1);
		Play.Run ("wait 9", "tap 640 400");
		// Fruit shop hits, one fewer than task set 3's target, must not finish task 0. Two bicycle
		// hits do, leaving the counter exactly at that target.
		for (int i = 1; i < TaskHandler.Instance.mFrist [3]; i++)
			Play.Run ("hit FRUIT_SHOP");
		Assert.Equal ("0", TaskHandler.Instance.TASK [0]);
		Play.Run ("hit CITY_BICYCLE", "hit CITY_BICYCLE");
		Assert.Equal ("1", TaskHandler.Instance.TASK [0]);
		Assert.Equal (TaskHandler.Instance.mFrist [3], TaskHandler.Instance.mtFrist);
	}
}

using System;
using UnityEngine;
using Xunit;

public class LevelCompleteTests
{
	static string Text (string name)
	{
		return Play.Obj (name).GetComponent<GUIText> ().text;
	}

	static void Win ()
	{
		Play.Run ("hit FRUIT_SHOP", "hit CART", "hit CART", "hit BANANA_TREE", "hit SUNFLOWER", "hit SUNFLOWER", "wait 1.6");
	}

	/// <summary>One more showing of the page: each enable counts.</summary>
	static void ShowAgain ()
	{
		Play.Obj ("LevelComplete").SetActive (false);
		Play.Obj ("LevelComplete").SetActive (true);
	}

	[Fact]
	public void PageShowsScoreBonusAndTotalThenNextReplaysTheLevel ()
	{
		Play.Level ();
		Play.Run ("wait 3");
		int before = PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored);
		Win ();
		float timer = Play.Game.levelCompleteTimer;
		Assert.InRange (timer, 116, 117);
		// The last hit wins the level before its points count.
		Assert.Equal ("55", Text ("lc_ScoreDisplay"));
		Assert.Equal ((timer * 50).ToString ("0"), Text ("lc_TimeBonusDisplay"));
		int total = Convert.ToInt16 (timer * 50 + 55);
		Assert.Equal (total.ToString (), Text ("lc_TotalScoreDisplay"));
		Assert.Equal (before + total, PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored));
		Assert.Equal (1, PlayerPrefs.GetInt ("Rating_Counter"));
		Assert.Equal (1, PlayerPrefs.GetInt ("taskIndex"));

		Assert.True (GlobalVariables.g_bIsAnimationAvaliable);
		Play.Run ("wait 3");
		Assert.False (GlobalVariables.g_bIsAnimationAvaliable);
		Assert.Equal ("(0.41, 0.22, 5.00)", Play.Obj ("lc_Next").transform.position.ToString ());
		Play.Run ("tap lc_Next", "wait 20");
		Assert.Equal ("Village_Theme", Application.loadedLevelName);
		Assert.Equal (eGAME_STATE.TaskState, Play.Game.mGameState);
	}

	[Fact]
	public void PageButtonsAndBackKey ()
	{
		Play.Level ();
		Win ();
		Play.Run ("wait 3", "tap lc_MoreGame", "tap lc_Share");
		Assert.Contains ("GameConfigs2015: moreGames", Play.Log);
		Assert.Contains ("GameConfigs2015: share", Play.Log);
		Play.Run ("tap lc_Home", "wait 20");
		Assert.Equal ("GoatSelectionScene", Application.loadedLevelName);

		Play.Level ();
		Win ();
		Play.Run ("key escape", "wait 20");
		Assert.Equal ("GoatSelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void TaskIndexStepsUpToThreeAndTurnsRandomOneShowingLater ()
	{
		Play.Level ();
		PlayerPrefs.SetInt ("taskIndex", 2);
		Win ();
		Assert.Equal ((3, 0), (PlayerPrefs.GetInt ("taskIndex"), PlayerPrefs.GetInt ("IsRandomTask")));
		ShowAgain ();
		Assert.Equal ((3, 1), (PlayerPrefs.GetInt ("taskIndex"), PlayerPrefs.GetInt ("IsRandomTask")));
	}

	[Fact]
	public void RatingPopupComesOnTheSecondFifthAndNinthShowingAndHoldsTheInput ()
	{
		Play.Level ();
		Win ();
		LevelCompleteHandler page = Play.Obj ("LevelComplete").GetComponent<LevelCompleteHandler> ();
		Assert.False (page.showrating);
		ShowAgain ();
		Assert.True (page.showrating);
		Play.Run ("wait 3", "tap lc_Home", "wait 1");
		Assert.Equal ("Village_Theme", Application.loadedLevelName);
		Play.Run ("wait 8", "tap RateMe_No", "wait 1");
		Assert.False (page.showrating);
		Assert.Equal (0, PlayerPrefs.GetInt ("RateUsDone"));

		ShowAgain ();
		ShowAgain ();
		Assert.False (page.showrating);
		ShowAgain ();
		Assert.True (page.showrating);
		Play.Run ("wait 1", "tap RateMe_yes", "wait 1");
		Assert.False (page.showrating);
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUsDone"));
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details", Play.Log);

		PlayerPrefs.SetInt ("RateUsDone", 0);
		PlayerPrefs.SetInt ("Rating_Counter", 8);
		ShowAgain ();
		Assert.True (page.showrating);
	}

	[Fact]
	public void UnlockOffersAskTheStoreWhichAnswersUnpaid ()
	{
		Play.Level ();
		PlayerPrefs.SetInt ("RateUsDone", 1);
		Win ();
		Assert.Null (MobileNativeDialog.open);
		for (int i = 0; i < 6; i++) {
			ShowAgain ();
			bool goats = Play.Log.EndsWith ("Unlock All Goats?" + Environment.NewLine);
			Play.Run (i % 2 == 0 ? "dialog yes" : "dialog no");
			string asked = "purchase " + OBMENOInApps.Instance.allSkus [goats ? 2 : 1] + " -> Unpaid";
			Assert.Equal (i % 2 == 0, Play.Log.EndsWith (asked + Environment.NewLine + "Yes button pressed" + Environment.NewLine));
		}
		Assert.False (Play.Obj ("LevelComplete").GetComponent<LevelCompleteHandler> ().showrating);
	}
}

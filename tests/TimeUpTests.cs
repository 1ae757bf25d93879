/*
 * Checks the level countdown and the time-up sequence. Tests set
 * GameTimerHandler.Instance.levelTime to one second to force a time-up, step time with wait
 * commands, and assert on the timer text, the game state, the pages shown and the logged messages.
 */
using UnityEngine;
using Xunit;

public class TimeUpTests
{
	static GUIText Timer { get { return Play.Obj ("TimerText").GetComponent<GUIText> (); } }

	[Fact]
	public void CountdownRunsOnlyInPlayAndFreeModeHasNone ()
	{
		Play.Level ();
		Play.Run ("wait 2");
		// The countdown starts at 120, so two seconds in, the timer reads 118.
		Assert.Equal ("118", Timer.text);
		Assert.Equal ("118", Play.Game.levelCompleteTimer.ToString ("0"));
		// Five paused seconds do not count: the timer stays at 118 after closing the pause page
		// and drops only after another full second.
		Play.Run ("key escape", "wait 5", "tap pause_Close", "wait 0.5");
		Assert.Equal ("118", Timer.text);
		Play.Run ("wait 1");
		Assert.Equal ("117", Timer.text);

		Play.Level (eGAMEPLAY_MODE.INFINTE);
		Play.Run ("wait 2");
		// In free mode, levelTime keeps its full 120 and levelCompleteTimer stays at zero.
		Assert.Equal (120, Play.Obj ("TimerText").GetComponent<GameTimerHandler> ().levelTime);
		Assert.Equal (0, Play.Game.levelCompleteTimer);
	}

	[Fact]
	public void TimeUpShowsTheTimeOutPageOnceAndCountsShowRating ()
	{
		Play.Level ();
		// Three time-ups happen across retries; ShowRating follows i % 3, giving 1, 2 and then 0.
		for (int i = 1; i <= 3; i++) {
			GameTimerHandler.Instance.levelTime = 1;
			Play.Run ("wait 1.05");
			Assert.Equal (eGAME_STATE.GameOverState, Play.Game.mGameState);
			Assert.Equal (i % 3, GameplayManager.ShowRating);
			Assert.Equal ("0", Timer.text);
			Play.Run ("wait 0.9");
			// TimeOut appears between 0.9 and 1.1 seconds after time runs out.
			Assert.False (Play.Obj ("TimeOut").activeSelf);
			Play.Run ("wait 0.2");
			Assert.True (Play.Obj ("TimeOut").activeSelf);
			Assert.False (Play.Obj ("InGameUI").activeSelf);
			Play.Run ("wait 2.3");
			// The log keeps every round since Level, so counts are compared with i; the fail page
			// is logged 2.3 to 2.5 seconds after the TimeOut page appears.
			Assert.Equal (i - 1, Play.Count ("LEVELFAIL_page"));
			Play.Run ("wait 0.2", "wait 5");
			Assert.Equal (i, Play.Count ("LEVELFAIL_page"));
			Assert.Equal (i, Play.Count ("LevelFail"));
			Play.Run ("tap TU_Retry", "wait 20", "tap 640 400");
		}
	}

	[Fact]
	public void TimeUpButtons ()
	{
		Play.Level ();
		GameTimerHandler.Instance.levelTime = 1;
		Play.Run ("wait 3", "tap TU_Moregames", "tap FB");
		Assert.Contains ("GameConfigs2015: moreGames", Play.Log);
		Assert.Contains ("GameConfigs2015: share", Play.Log);
		Play.Run ("tap TU_Retry", "wait 0.21");
		Assert.Contains ("runActions MENU_page", Play.Log);
		Assert.Contains ("ShoweButtons", Play.Log);
		Assert.True (GoatMenuHandler.isRetryPress);
		// About 20 seconds are stepped at roughly 60 frames per second, checking on each frame
		// that at most one loading page exists.
		for (int i = 0; i < 20 * 60; i++) {
			Play.Run ("wait 0.0167");
			Assert.True (Play.All ("LoadingPage").Length <= 1);
		}
		Assert.Equal ("Village_Theme", Application.loadedLevelName);
		Assert.Equal (eGAME_STATE.TaskState, Play.Game.mGameState);
		Play.Run ("tap 640 400");
		// After the popup tap, the new level's timer is back near 120.
		Assert.InRange (GameTimerHandler.Instance.levelTime, 119.9f, 120);
		GameTimerHandler.Instance.levelTime = 1;
		Play.Run ("wait 3", "tap TU_Home", "wait 20");
		Assert.Equal ("GoatSelectionScene", Application.loadedLevelName);
		// MENU_page is logged once for the retry and once for home.
		Assert.Equal (2, Play.Count ("runActions MENU_page"));
	}
}

/*
 * Checks how a level is entered. Each test starts a fresh game through the Play helper, drives it
 * with text commands passed to Program.Run, and asserts on scene objects, PlayerPrefs, the game
 * state and the printed log. Play.Start swaps in a new console writer, so log counts cover only
 * the current run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayEntryTests
{
	[Fact]
	public void LevelSetUpKeepsTheChosenGoatHidesThePagesAndSendsTheUniquePlayOnce ()
	{
		Play.Start (goat: 3);
		// The score is set after Start but before the wait, so the zero asserted below shows that
		// level setup clears it.
		PlayerPrefs.SetInt (GlobalVariables.g_sCurrentScore, 40);
		Play.Run ("wait 2");
		// Only five-character names starting with Goat are kept, so Goat3 counts but Goat_Shadow
		// or GoatHead do not.
		Assert.Equal (new [] { "Goat3" }, UnityHost.Objects.Select (go => go.name).Where (n => n.StartsWith ("Goat") && n.Length == 5));
		foreach (string page in new [] { "InGameUI", "PausePage", "TimeOut", "LevelComplete", "TaskPageInGame", "TaskPopUp", "Instructions", "AchievementPopUp", "AchievementUnlockHandler", "CarEnableButton" })
			Assert.False (Play.Obj (page).activeSelf, page);
		Assert.Equal (0, PlayerPrefs.GetInt (GlobalVariables.g_sCurrentScore));
		// Integer division, so the expected font size is 26.
		Assert.Equal (1280 / 48, Play.Obj ("DisplayScore").GetComponent<GUIText> ().fontSize);
		Assert.False (Play.Obj ("MobileJoystick").GetComponent<Joystick> ().enabled);
		Assert.Equal (1, Play.Count ("runActions INGAME_page"));

		PlayerPrefs.SetInt ("tutorialIndex", 1);
		// Pausing, retrying and waiting loads the level again, which raises the in-game page count
		// to two while the unique-play message stays at one.
		Play.Run ("wait 6", "tap 640 400", "key escape", "tap pause_Retry", "wait 20");
		Assert.Equal ("Village_Theme", Application.loadedLevelName);
		Assert.Equal (2, Play.Count ("runActions INGAME_page"));
		Assert.Equal (1, Play.Count ("uniqueplay VillageTheme"));
		Assert.True (Play.Obj ("MobileJoystick").GetComponent<Joystick> ().enabled);
	}

	[Fact]
	public void FreeModePlaysAtOnceWithoutTimer ()
	{
		// Play.Level skips the popup tap in this mode, so the play state comes straight from
		// setup.
		Play.Level (eGAMEPLAY_MODE.INFINTE);
		Assert.Equal (eGAME_STATE.PlayState, Play.Game.mGameState);
		Assert.True (Play.Obj ("InGameUI").activeSelf);
		Assert.False (Play.Obj ("TimeImg").activeSelf);
		Assert.False (Play.Obj ("TaskPageInGame").activeSelf);
	}

	[Fact]
	public void TaskModeResetsTheTasksAndATapOnThePopupStartsPlay ()
	{
		Play.Start ();
		Play.Run ("wait 2");
		// Dirty the task flags and counter before setup runs, so the assertions below prove that
		// setup resets them.
		TaskHandler.Instance.TASK [2] = "1";
		TaskHandler.Instance.mtFrist = 4;
		PlayerPrefs.SetInt ("taskIndex", 2);
		Play.Run ("wait 6");
		Assert.Equal (new [] { "0", "0", "0", "0" }, TaskHandler.Instance.TASK);
		Assert.Equal (0, TaskHandler.Instance.mtFrist);
		Assert.Equal (2, TaskHandler.Instance.currentTaskIndex);
		Assert.Equal (eGAME_STATE.TaskState, Play.Game.mGameState);
		Assert.False (Play.Obj ("InGameUI").activeSelf);

		// Any tap dismisses the popup, even one near a corner.
		Play.Run ("tap 10 10");
		Assert.False (Play.Obj ("TaskPopUp").activeSelf);
		Assert.Equal (eGAME_STATE.PlayState, Play.Game.mGameState);
		Assert.True (Play.Obj ("InGameUI").activeSelf);
		Assert.True (Play.Obj ("TaskPageInGame").activeSelf);
		Assert.True (Play.Obj ("TutorialText").activeSelf);
	}

	[Fact]
	public void RandomTaskSetOnceIsRandomTaskIsOne ()
	{
		Play.Start ();
		Play.Run ("wait 2");
		// A stored index of 9 lies outside the range the loop accepts, so with the random flag
		// set, resetTask must choose a fresh index each time it is called.
		PlayerPrefs.SetInt ("taskIndex", 9);
		PlayerPrefs.SetInt ("IsRandomTask", 1);
		for (int i = 0; i < 20; i++) {
			TaskHandler.Instance.resetTask ();
			Assert.InRange (TaskHandler.Instance.currentTaskIndex, 0, 3);
		}
	}
}

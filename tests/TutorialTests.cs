/*
 * Walks through the tutorial. Step reads GameManager.Instance.tCount. A button tapped out of turn
 * must leave the step unchanged, while the expected button advances it, until step 7, when
 * IsTutorialComplete becomes true.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static int Step { get { return GameManager.Instance.tCount; } }

	[Fact]
	public void TutorialRunsItsSevenStepsEachButtonOnlyAtItsOwnStep ()
	{
		Play.Level (tutorialDone: false);
		Assert.True (Play.Obj ("fadeBG").activeSelf);
		// Pause and Jump are ignored at step 1.
		Play.Run ("tap PauseButton", "tap Jump Button", "wait 0.5");
		Assert.Equal (1, Step);
		Assert.Equal (eGAME_STATE.PlayState, Play.Game.mGameState);

		// CameraButton advances the step only on its third tap, moving it from 1 to 2.
		Play.Run ("tap CameraButton", "tap CameraButton");
		Assert.Equal (1, Step);
		Play.Run ("tap CameraButton");
		Assert.Equal (2, Step);
		// The pause page stays hidden right after the tap, and the paused state follows only after
		// the 0.3 second wait.
		Play.Run ("tap CameraButton", "tap PauseButton");
		Assert.Equal (3, Step);
		Assert.False (Play.Obj ("PausePage").activeSelf);
		Play.Run ("wait 0.3");
		Assert.Equal (eGAME_STATE.PauseState, Play.Game.mGameState);
		Assert.True (Play.Obj ("TaskPageInGame").activeSelf);

		// During the tutorial, retry, home and more games on the pause page do nothing: the state
		// stays paused and moreGames is never logged.
		Play.Run ("tap pause_Retry", "tap pause_Home", "tap PauseMoreGames", "wait 1");
		Assert.Equal (eGAME_STATE.PauseState, Play.Game.mGameState);
		Assert.DoesNotContain ("moreGames", Play.Log);

		Play.Run ("tap pause_Close");
		Assert.Equal (4, Step);
		Play.Run ("wait 1");
		Assert.False (Play.Obj ("PausePage").activeSelf);
		Assert.Equal (eGAME_STATE.PlayState, Play.Game.mGameState);
		// Together these two taps move the step from 4 to 5.
		Play.Run ("tap MobileJoystick", "tap TaskArrow");
		Assert.Equal (5, Step);
		Play.Run ("tap Jump Button");
		Assert.Equal (6, Step);
		Assert.False (Play.Game.IsTutorialComplete ());
		Play.Run ("tap MobileJoystick");
		Assert.Equal (7, Step);
		Assert.True (Play.Game.IsTutorialComplete ());
		Assert.True (Play.Obj ("MobileJoystick").GetComponent<Joystick> ().enabled);
		Assert.False (Play.Obj ("fadeBG").activeSelf);
		Play.Run ("wait 2");
		// Once the tutorial finishes, the countdown runs: two seconds later it reads 118.
		Assert.Equal ("118", Play.Obj ("TimerText").GetComponent<GUIText> ().text);

		// Tutorial completion survives the reload, so neither the fade background nor the tutorial
		// text returns.
		Play.Run ("key escape", "tap pause_Retry", "wait 20", "tap 640 400");
		Assert.Equal (eGAME_STATE.PlayState, Play.Game.mGameState);
		Assert.False (Play.Obj ("fadeBG").activeSelf);
		Assert.False (Play.Obj ("TutorialText").activeSelf);
	}
}

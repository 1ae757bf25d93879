using UnityEngine;
using Xunit;

public class PauseCameraTests
{
	[Fact]
	public void PauseButtonOrBackKeyOpensThePageAndCloseResumesPlay ()
	{
		Play.Level ();
		Play.Run ("tap PauseButton", "wait 0.3");
		Assert.Equal (eGAME_STATE.PauseState, Play.Game.mGameState);
		Assert.False (Play.Obj ("InGameUI").activeSelf);
		Assert.False (Play.Obj ("TaskPageInGame").activeSelf);
		Play.Run ("tap pause_Close", "wait 1");
		Assert.False (Play.Obj ("PausePage").activeSelf);
		Assert.Equal (eGAME_STATE.PlayState, Play.Game.mGameState);
		Assert.True (Play.Obj ("InGameUI").activeSelf);
		Assert.True (Play.Obj ("TaskPageInGame").activeSelf);

		Play.Run ("key escape");
		Assert.Equal (eGAME_STATE.PauseState, Play.Game.mGameState);
		Play.Run ("tap PauseMoreGames");
		Assert.Contains ("GameConfigs2015: moreGames", Play.Log);
		Play.Run ("tap pause_Close", "wait 1", "key escape");
		Assert.True (Play.Obj ("pause_Close").activeInHierarchy);
	}

	[Fact]
	public void PauseRetryReplaysTheLevelAndHomeStaysOnGoatSelection ()
	{
		Play.Level ();
		Play.Run ("key escape", "tap pause_Retry", "wait 0.21");
		Assert.Equal ("LoadingScene", Application.loadedLevelName);
		Assert.True (GoatMenuHandler.isRetryPress);
		Play.Run ("wait 20");
		Assert.Equal ("Village_Theme", Application.loadedLevelName);
		Assert.False (GoatMenuHandler.isRetryPress);

		Play.Run ("tap 640 400", "key escape", "tap pause_Home", "wait 20");
		Assert.Equal ("GoatSelectionScene", Application.loadedLevelName);
		Assert.Empty (Play.All ("LoadingPage"));
	}

	[Fact]
	public void CameraButtonCyclesThePresets ()
	{
		Play.Level ();
		SmooothFollowCamera follow = Camera.main.GetComponent<SmooothFollowCamera> ();
		Assert.Equal ((3.0f, 1.5f), (follow.distance, follow.height));
		Play.Run ("tap CameraButton");
		Assert.Equal ((0.65f, 0.2f), (follow.distance, follow.height));
		Play.Run ("tap CameraButton");
		Assert.Equal ((5.0f, 1.25f), (follow.distance, follow.height));
		Assert.Equal (-10, Play.Obj ("CamLookAt").transform.localEulerAngles.y);
		Play.Run ("tap CameraButton");
		Assert.Equal ((3.0f, 1.5f), (follow.distance, follow.height));
		Assert.Equal (0, Play.Obj ("CamLookAt").transform.localEulerAngles.y);
		Play.Run ("wait 0.1");
		Vector3 behind = Play.Obj ("CamLookAt").transform.position - new Vector3 (0, -1.5f, 3.0f);
		Assert.Equal (behind.ToString (), Camera.main.transform.position.ToString ());
	}
}

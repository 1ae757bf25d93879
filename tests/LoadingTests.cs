using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void LoadingPageLoadsTheLevelAndClosesAtOneHundredPercent ()
	{
		Play.Start ();
		Assert.Equal ("LoadingScene", Application.loadedLevelName);
		Assert.Single (Play.All ("LoadingPage"));

		Play.Run ("wait 2");
		Assert.Equal ("Village_Theme", Application.loadedLevelName);
		Assert.Single (Play.All ("LoadingPage"));
		Assert.True (GameManager.Instance.isLoadingPageEnable);
		Assert.False (Play.Obj ("Directional Light").GetComponent<Light> ().enabled);
		Assert.False (Play.Obj ("TaskPopUp").activeSelf);

		Play.Run ("wait 6");
		Assert.Empty (Play.All ("LoadingPage"));
		Assert.False (GameManager.Instance.isLoadingPageEnable);
		Assert.Equal (eGAME_STATE.TaskState, Play.Game.mGameState);
		Assert.True (Play.Obj ("TaskPopUp").activeSelf);
	}

	[Fact]
	public void ASecondPageMadeWhileOneLivesDestroysItself ()
	{
		Play.Start ();
		GameObject page = Play.Obj ("LoadingPage");
		Object.Instantiate (page);
		Play.Run ("wait 0.1");
		Assert.Single (Play.All ("LoadingPage"));
		Assert.Empty (Play.All ("LoadingPage(Clone)"));
		Assert.True (page);
	}
}

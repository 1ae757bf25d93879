using UnityEngine;
using Xunit;

public class AchievementTests
{
	static int Counter (int n)
	{
		return PlayerPrefs.GetInt (GlobalVariables.g_sAchievementCurVal + n);
	}

	[Fact]
	public void AReachedTargetUnlocksOnceAndTheBannerShowsThenHides ()
	{
		Play.Level ();
		Assert.Equal (5, PlayerPrefs.GetInt (GlobalVariables.g_sAchievementTarget + 4));
		PlayerPrefs.SetInt (GlobalVariables.g_sAchievementCurVal + 4, 4);
		Play.Run ("hit FRUIT_SHOP", "wait 0.02");
		Assert.Equal (1, PlayerPrefs.GetInt (GlobalVariables.g_sAchievementBool + 4));
		GameObject banner = Play.Obj ("AchievementUnlockHandler");
		Assert.True (banner.activeSelf);
		Assert.Same (banner.GetComponent<AchievementAnimationScript> ().AchievementTextures [3], banner.GetComponent<GUITexture> ().texture);
		Play.Run ("wait 2.1");
		Assert.False (banner.activeSelf);

		Play.Run ("hit FRUIT_SHOP", "wait 0.1");
		Assert.Equal (5, Counter (4));
		Assert.False (banner.activeSelf);
		Assert.Equal (1, Play.Count ("Achievement Unlocked 4"));
	}

	[Fact]
	public void CountersGrowPerKindOfHitInTaskModeOnly ()
	{
		Play.Level ();
		Play.Run ("hit BANANA_TREE", "hit WOODEN_BOX_2", "hit WOODEN_BUCKET", "hit CITY_TRAFFICLIGHT", "hit car", "hit human", "hit goat", "hit CITY_STREETSIGN_7");
		Assert.Equal (new [] { 0, 0, 1, 1, 1, 2, 1 }, new [] { Counter (3), Counter (4), Counter (5), Counter (6), Counter (7), Counter (9), Counter (10) });
		Assert.Equal (1, Counter (8));
		Assert.Equal (PlayerPrefs.GetInt (GlobalVariables.g_sCurrentScore), Counter (1));
		Assert.Equal (Counter (1), Counter (2));

		Play.Level (eGAMEPLAY_MODE.INFINTE);
		Play.Run ("hit BANANA_TREE", "hit car", "hit goat");
		Assert.Equal (new [] { 0, 0, 0, 0 }, new [] { Counter (1), Counter (6), Counter (8), Counter (9) });
	}
}

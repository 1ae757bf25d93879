/*
 * Checks getting into and out of vehicles, plus the goat head on the loading page. The goat is
 * placed with move commands, taps act on the nearby vehicle, and the tests assert on the
 * controller mode, parenting, physics flags, camera follow values and the stored achievement
 * counter.
 */
using UnityEngine;
using Xunit;

public class VehicleTests
{
	/// <summary>
	/// Looks up the last object named exactly Goat on each use.
	/// </summary>
	static GameObject Goat { get { return Play.Obj ("Goat"); } }

	[Fact]
	public void GoatTakesOverTheCarAndGetsOutAgain ()
	{
		Play.Level ();
		GameObject car = Play.Obj ("Car");
		SmooothFollowCamera follow = Camera.main.GetComponent<SmooothFollowCamera> ();
		// Near the car, the first tap only prepares entry: the car button shows, jump is hidden,
		// the goat's collider is off and it has an upward velocity of 5, but the controller is
		// still Character.
		Play.Run ("move 6 0 0", "tap 640 400");
		Assert.True (Play.Obj ("CarEnableButton").activeSelf);
		Assert.False (Play.Obj ("Jump Button").GetComponent<GUITexture> ().enabled);
		// The achievement key is g_sAchievementCurVal with 3 appended. It is set by the first tap
		// and is still 1 after entering, so the entry counts once.
		Assert.Equal (1, PlayerPrefs.GetInt (GlobalVariables.g_sAchievementCurVal + 3));
		Assert.False (car.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (5, Goat.GetComponent<Rigidbody> ().velocity.y);
		Assert.False (Goat.GetComponent<Collider> ().enabled);
		Assert.Equal (eGAME_CONTROLLER.Character, Play.Game.mGameContoller);

		Play.Run ("tap 640 400", "wait 0.4");
		Assert.Equal (eGAME_CONTROLLER.Car, Play.Game.mGameContoller);
		Assert.Equal (1, PlayerPrefs.GetInt (GlobalVariables.g_sAchievementCurVal + 3));
		Assert.False (Play.Obj ("Goat_Shadow").activeSelf);
		// The goat rides as a child of the car, with IsDriving set, while the car is still
		// turning.
		Assert.Same (car.transform, Goat.transform.parent);
		Assert.True (Goat.GetComponent<Animator> ().GetBool ("IsDriving"));
		// The car's yaw is still non-zero now and reaches 0 after 0.8 seconds.
		Assert.NotEqual (0, car.transform.localEulerAngles.y);
		Play.Run ("wait 0.8");
		Assert.Equal (0, car.transform.localEulerAngles.y);
		// During the camera change, time slows to 0.75 and the follow camera sits at distance 4.5
		// and height 1. A second later, time scale and field of view are back to 1 and 60.
		Assert.Equal (eGAME_STATE.CameraChangeState, Play.Game.mGameState);
		Assert.Equal (0.75f, Time.timeScale);
		Assert.Equal ((4.5f, 1.0f), (follow.distance, follow.height));
		Play.Run ("wait 1");
		Assert.Equal (eGAME_STATE.PlayState, Play.Game.mGameState);
		Assert.Equal ((1f, 60f), (Time.timeScale, Camera.main.fieldOfView));

		// Leaving takes a tap, the CharacterEnableButton and another tap.
		Play.Run ("tap 640 400", "tap CharacterEnableButton", "tap 640 400", "wait 1");
		Assert.Equal (eGAME_CONTROLLER.Character, Play.Game.mGameContoller);
		Assert.True (car.GetComponent<Rigidbody> ().isKinematic);
		Assert.Null (Goat.transform.parent);
		// The goat lands more than 4.5 units from the car, with its collider and shadow back on.
		Assert.True (Vector3.Distance (Goat.transform.position, car.transform.position) > 4.5f);
		Assert.True (Goat.GetComponent<Collider> ().enabled);
		Assert.False (Goat.GetComponent<Animator> ().GetBool ("IsDriving"));
		Assert.True (Play.Obj ("Jump Button").GetComponent<GUITexture> ().enabled);
		Assert.False (Play.Obj ("CarEnableButton").activeSelf);
		Assert.True (Play.Obj ("Goat_Shadow").activeSelf);
		// The follow camera returns to distance 3 and height 1.5.
		Assert.Equal ((3.0f, 1.5f), (follow.distance, follow.height));
	}

	[Fact]
	public void BikeWhenNearItAndNothingWhenFarFromBoth ()
	{
		Play.Level ();
		// At the origin neither vehicle is close enough, so the taps change nothing.
		Play.Run ("move 0 0 0", "tap 640 400", "wait 0.5");
		Assert.Equal (eGAME_CONTROLLER.Character, Play.Game.mGameContoller);
		Assert.False (Play.Obj ("CarEnableButton").activeSelf);

		// At -6.5 on x the bike is taken instead, and the car achievement counter stays at 0.
		Play.Run ("move -6.5 0 0", "tap 640 400", "wait 0.5");
		Assert.Equal (eGAME_CONTROLLER.Bike, Play.Game.mGameContoller);
		Assert.Same (Play.Obj ("Bike").transform, Goat.transform.parent);
		Assert.Equal (0, PlayerPrefs.GetInt (GlobalVariables.g_sAchievementCurVal + 3));
	}

	[Fact]
	public void GoatHeadOnTheLoadingPage ()
	{
		Play.Start ();
		GameObject head = Play.Obj ("GoatHead");
		GoatHeadAnimationHandlerLoading handler = head.GetComponent<GoatHeadAnimationHandlerLoading> ();
		Animator animator = head.GetComponent<Animator> ();
		Play.Run ("wait 0.25");
		Assert.True (head.GetComponent<Renderer> ().enabled && animator.enabled);
		// At 0.25 seconds IdelNo is still 0; by 0.35 seconds it is 100.
		Assert.Equal (0, animator.GetInteger ("IdelNo"));
		Play.Run ("wait 0.1");
		Assert.Equal (100, animator.GetInteger ("IdelNo"));

		// DisableAniamtor sets IdelNo to 10 at once. Half a second later it is back to 0, with
		// both the renderer and the animator off.
		handler.DisableAniamtor ();
		Assert.Equal (10, animator.GetInteger ("IdelNo"));
		Play.Run ("wait 0.5");
		Assert.Equal (0, animator.GetInteger ("IdelNo"));
		Assert.False (head.GetComponent<Renderer> ().enabled || animator.enabled);

		handler.EnableAnimator ();
		Assert.True (head.GetComponent<Renderer> ().enabled && animator.enabled);
		// Thirty calls to GoatHeadAniamtionChange each leave IdelNo between 0 and 5.
		for (int i = 0; i < 30; i++) {
			handler.GoatHeadAniamtionChange ();
			Assert.InRange (animator.GetInteger ("IdelNo"), 0, 5);
		}
	}
}

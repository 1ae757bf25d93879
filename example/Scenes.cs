// The example's scene layouts: what Unity's scene files would hold, built in code. This is the one place that
// builds scenes; the tests use it too. Buttons are sized by pixelInset, as Unity's GUITextures; pictures and
// sounds are blank placeholders.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>A fresh engine with the game's statics set back, the kept SDK object, the layouts registered, and
	/// LoadingScene on its way with the chosen level as its target.</summary>
	public static void Start (int goat, eGAME_THEME theme, eGAMEPLAY_MODE mode)
	{
		UnityHost.Reset ();
		// These statics outlive a scene and any earlier run in the same process, so each is set
		// back here; a retry flag left true, for one, would send GoatMenuHandler.GoatMenuScene
		// straight into another level.
		GoatMenuHandler.isRetryPress = false;
		GameplayManager.ShowRating = 0;
		GlobalVariables.g_bIsAnimationAvaliable = false;
		GlobalVariables.g_iCurrentGoatSelected = goat;
		GlobalVariables.mGameTheme = theme;
		GlobalVariables.mGamePlayMode = mode;
		// This is the same choice GoatMenuScene makes on a retry: the city has one scene for both
		// modes and the village has one per mode, so city with free gives City_Theme and village
		// with free gives Village_ThemeFreeMode.
		GlobalVariables.g_sSceneToBeLoaded = theme == eGAME_THEME.CITY ? "City_Theme" : mode == eGAMEPLAY_MODE.TASK ? "Village_Theme" : "Village_ThemeFreeMode";

		GameObject sdk = new GameObject ("SDK");
		sdk.AddComponent<gameConfigs> ();
		sdk.AddComponent<PlusButtonsAPIExample> ();
		sdk.AddComponent<Analytics> ();
		// The object is kept across scene loads, so the SDK components live on when a level
		// replaces LoadingScene.
		Object.DontDestroyOnLoad (sdk);

		UnityHost.RegisterScene ("LoadingScene", LoadingScene);
		UnityHost.RegisterScene ("GoatSelectionScene", () => Obj ("GoatMenu").AddComponent<GoatMenuHandler> ());
		// All three level names build the identical layout from Level, which reads neither theme
		// nor mode.
		UnityHost.RegisterScene ("Village_Theme", Level);
		UnityHost.RegisterScene ("Village_ThemeFreeMode", Level);
		UnityHost.RegisterScene ("City_Theme", Level);
		Application.LoadLevel ("LoadingScene");
	}

	static void LoadingScene ()
	{
		GameObject page = Obj ("LoadingPage");
		LoadingPage loading = page.AddComponent<LoadingPage> ();
		loading.LoadingBar = new Texture2D[] { new Texture2D (), new Texture2D () };
		loading.fontStyle = new GUIStyle ();
		loading.dLight = Obj ("Directional Light", page);
		loading.dLight.AddComponent<Light> ();
		GameObject head = Obj ("GoatHead", page);
		head.AddComponent<Animator> ();
		head.AddComponent<Renderer> ();
		head.AddComponent<GoatHeadAnimationHandlerLoading> ();
		UnityHost.MakePrefab (page);
		Obj ("LoadingHandler").AddComponent<LoadingHandler> ().LoadingPage = page;
	}

	static void Level ()
	{
		// The manager comes first: its Awake finds the buttons and hides the pages before their own Awake.
		GameplayManager gm = Obj ("GameplayManager").AddComponent<GameplayManager> ();
		// The assignment's value is the new array, so this one line sets the field and fills its
		// six slots.
		Textures (gm.TutorialTexture = new Texture[6]);
		// It is full screen at the 1280 x 800 that ScaleController lays the GUI out for, and it
		// starts hidden.
		gm.fadeBG = Button ("fadeBG", null, 0.5f, 0.5f, 1280, 800, false);
		gm.TutorialText = Button ("TutorialText", null, 0.5f, 0.5f, 300, 100, false);

		gm.InGameUI = Obj ("InGameUI");
		Button ("CameraButton", gm.InGameUI, 0.93f, 0.9f).AddComponent<Animation> ();
		GameObject pause = Button ("PauseButton", gm.InGameUI, 0.07f, 0.9f);
		pause.AddComponent<Animation> ();
		pause.AddComponent<ButtonScalingAnimation> ();
		Button ("AchievementButton", gm.InGameUI, 0.2f, 0.9f);
		Button ("Jump Button", gm.InGameUI, 0.9f, 0.15f).AddComponent<Animation> ();
		Button ("CharacterEnableButton", gm.InGameUI, 0.9f, 0.4f);
		Button ("CarEnableButton", gm.InGameUI, 0.9f, 0.55f);
		Button ("BikeEnableButton", gm.InGameUI, 0.9f, 0.7f);
		gm.MobileJoystick = Button ("MobileJoystick", gm.InGameUI, 0.12f, 0.15f, 200, 200);
		gm.MobileJoystick.AddComponent<Joystick> ();
		gm.MobileJoystick.AddComponent<Animation> ();
		Button ("ScoreImg", gm.InGameUI, 0.4f, 0.93f, 200, 60);
		Button ("TimeImg", gm.InGameUI, 0.6f, 0.93f, 200, 60);
		// Local (0, 0) under TimeImg puts the text on the image's own spot, (0.6, 0.93), because a
		// child's position adds its parent's.
		GameObject timer = Text ("TimerText", Find ("TimeImg"), 0, 0);
		timer.AddComponent<GameTimerHandler> ();
		gm.UIGUIText = new GUIText[] { Text ("DisplayScore", gm.InGameUI, 0.42f, 0.93f).GetComponent<GUIText> (), timer.GetComponent<GUIText> () };
		// A y of -0.1 starts it below the screen's bottom edge.
		Text ("ScoreIndicator", gm.InGameUI, 0.5f, -0.1f);

		GameObject taskPage = Obj ("TaskPageInGame");
		GameObject arrow = Button ("TaskArrow", taskPage, 0.3f, 0.75f);
		arrow.AddComponent<Animation> ();
		// TaskInGamePage tests touches against this texture's screen rect during tutorial step 4.
		taskPage.AddComponent<TaskInGamePage> ().g_Btn_Arrow = arrow.GetComponent<GUITexture> ();
		Set (gm, "TaskPageInGame", taskPage);
		Set (gm, "TaskPopUp", Button ("TaskPopUp", null, 0.5f, 0.5f, 600, 400));
		// Its handler hides it on any touch, inside its rect or not.
		Find ("TaskPopUp").AddComponent<TaskPopUpHandler> ();

		GameObject pausePage = Obj ("PausePage");
		// PausePageHandler moves this page, and with it every button parented under it, then puts
		// it back before hiding it.
		pausePage.AddComponent<PausePageHandler> ();
		GameObject close = Button ("pause_Close", pausePage, 0.75f, 0.75f);
		close.AddComponent<Animation> ();
		close.AddComponent<ButtonScalingAnimation> ();
		Button ("pause_Home", pausePage, 0.35f, 0.4f);
		Button ("pause_Retry", pausePage, 0.5f, 0.4f);
		Button ("PauseMoreGames", pausePage, 0.65f, 0.4f);
		Set (gm, "PausePage", pausePage);

		GameObject timeOut = Obj ("TimeOut");
		Button ("TU_Home", timeOut, 0.35f, 0.3f);
		Button ("TU_Retry", timeOut, 0.5f, 0.3f);
		Button ("TU_Moregames", timeOut, 0.65f, 0.3f);
		Button ("FB", timeOut, 0.3f, 0.15f);
		Button ("Messanger", timeOut, 0.4f, 0.15f);
		Button ("Twitter", timeOut, 0.5f, 0.15f);
		Button ("Whatsapp", timeOut, 0.6f, 0.15f);
		Set (gm, "TimeOut", timeOut);

		GameObject complete = Obj ("LevelComplete");
		LevelCompleteHandler handler = complete.AddComponent<LevelCompleteHandler> ();
		Set (gm, "LevelComplete", complete);
		Set (handler, "lc_BG", Button ("lc_BG", complete, 0.5f, 0.5f, 1280, 800));
		foreach (string name in new [] { "lc_Star_01", "lc_Star_02", "lc_Star_03" })
			Set (handler, name, Button (name, complete, 0.4f, 0.75f));
		// An x of -1 here and a y of -1 or -1.5 below put these pieces outside the 0 to 1 screen
		// range when the page is built.
		foreach (string name in new [] { "lc_ScoreDisplay", "lc_TimeBonusDisplay", "lc_TotalScoreDisplay" })
			Set (handler, name, Text (name, complete, -1, 0.5f));
		foreach (string name in new [] { "lc_Next", "lc_Home", "lc_Share", "lc_MoreGame" })
			Set (handler, name, Button (name, complete, 0.5f, -1));
		Set (handler, "RateMe_Faded", Button ("RateMe_Faded", complete, 0.5f, 0.5f, 1280, 800));
		// Alpha drops from the GUITexture's 0.5 default to 0, so the fade layer starts clear.
		Find ("RateMe_Faded").GetComponent<GUITexture> ().color.a = 0;
		foreach (string name in new [] { "RateMe_Popup", "RateMe_yes", "RateMe_No" })
			Set (handler, name, Button (name, complete, 0.5f, -1.5f));

		Set (gm, "Instructions", Obj ("Instructions"));
		Set (gm, "I_Close", Button ("I_Close", Find ("Instructions"), 0.8f, 0.8f));
		Set (gm, "AchievementPopUp", Obj ("AchievementPopUp"));
		Set (gm, "A_closeBtn", Button ("A_closeBtn", Find ("AchievementPopUp"), 0.8f, 0.8f));
		GameObject banner = Button ("AchievementUnlockHandler", null, 0.5f, 0.8f, 400, 100);
		// There are ten pictures, one per achievement number 1 to 10, and
		// StartAnimationForAchievements reads slot number minus 1.
		Textures (banner.AddComponent<AchievementAnimationScript> ().AchievementTextures = new Texture[10]);
		Set (gm, "AchievementUnlockHandler", banner);
		Set (gm, "dLoadingPage", Obj ("dLoadingPage"));
		Set (gm, "mg_ParticleForCarEnbling", Obj ("CarParticle"));

		GameObject scoreText = Obj ("ScoreText");
		scoreText.AddComponent<TextMesh> ();
		UnityHost.MakePrefab (scoreText);
		Set (gm, "_3DScoringText", scoreText);

		GameObject goat = Obj ("Goat");
		goat.AddComponent<CharacterController> ();
		goat.AddComponent<Rigidbody> ();
		goat.AddComponent<Collider> ();
		goat.AddComponent<Animator> ();
		for (int i = 1; i <= 5; i++)
			Set (gm, "_Goat" + i, Obj ("Goat" + i, goat, false));
		// At local zero this marks the goat's own position, so the camera follows the goat and,
		// through forward, which adds the parent's yaw, its turning too.
		GameObject lookAt = Obj ("CamLookAt", goat);
		Obj ("Goat_Shadow", goat);

		gm.mg_Car = Vehicle ("Car", 10);
		gm.mg_Bike = Vehicle ("Bike", -10);

		GameObject camera = Obj ("Main Camera");
		camera.AddComponent<Camera> ();
		SmooothFollowCamera follow = camera.AddComponent<SmooothFollowCamera> ();
		follow.target = lookAt.transform;
		Set (gm, "CameraObjScript", follow);

		Obj ("TaskHandler").AddComponent<TaskHandler> ();
		GameObject sound = Obj ("SoundHandler");
		sound.AddComponent<AudioSource> ();
		// SoundHandler.PlaySound fetches this AudioSource, and without it every Play call throws.
		SoundHandler sounds = sound.AddComponent<SoundHandler> ();
		sounds.ButtonClick = new AudioClip ();
		sounds.HitBox = new AudioClip ();
		sounds.HitSteel = new AudioClip ();
		sounds.HitWood = new AudioClip ();
		sounds.HitTrafficLight = new AudioClip ();
		Obj ("AchievementsHandler").AddComponent<AchievementsHandler> ();
		Obj ("InApps").AddComponent<OBMENOInApps> ();
	}

	static GameObject Vehicle (string name, float x)
	{
		GameObject go = Obj (name);
		go.transform.position = new Vector3 (x, 0, 0);
		// CarUserControl.SetRigidBodyForCar switches this Rigidbody, and ObjectRotationScript
		// gives the turn that RotateCarForAnimation starts.
		go.AddComponent<Rigidbody> ();
		go.AddComponent<CarUserControl> ();
		go.AddComponent<ObjectRotationScript> ();
		return go;
	}

	static void Textures (Texture[] textures)
	{
		// Each slot gets its own placeholder, and an empty array is left as it is.
		for (int i = 0; i < textures.Length; i++)
			textures [i] = new Texture2D ();
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		// The parent is set before SetActive so that activeInHierarchy already sees it; a null or
		// destroyed parent leaves a root object.
		if (parent)
			go.transform.parent = parent.transform;
		go.SetActive (active);
		return go;
	}

	static GameObject Button (string name, GameObject parent, float x, float y, float width = 100, float height = 100, bool active = true)
	{
		GameObject go = Obj (name, parent, active);
		go.transform.localPosition = new Vector3 (x, y, 0);
		// With localScale zero the screen rect is pixelInset alone, centred on position times the
		// screen: on a 1280 x 800 screen, (0.93, 0.9) with the 100 x 100 default gives x 1140.4, y
		// 670, 100 wide and 100 high.
		go.transform.localScale = Vector3.zero;
		GUITexture texture = go.AddComponent<GUITexture> ();
		texture.texture = new Texture2D ();
		texture.pixelInset = new Rect (-width / 2, -height / 2, width, height);
		return go;
	}

	static GameObject Text (string name, GameObject parent, float x, float y)
	{
		GameObject go = Obj (name, parent);
		go.transform.localPosition = new Vector3 (x, y, 0);
		go.AddComponent<GUIText> ();
		return go;
	}

	/// <summary>An object of the scene being built, active or not.</summary>
	static GameObject Find (string name)
	{
		// FindLast returns the newest object of that name, which is the one this scene just built
		// wherever older objects share the name.
		return System.Array.FindLast (UnityHost.Objects, go => go.name == name);
	}

	/// <summary>A serialized field, private ones too, as the scene file sets it.</summary>
	static void Set (object target, string field, object value)
	{
		// GetField gives null for a name the type lacks, and the SetValue call then throws
		// NullReferenceException, so each name must match the field exactly; a value of the wrong
		// type throws ArgumentException.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}
}

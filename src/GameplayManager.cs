/*
 * Runs one gameplay scene. Awake turns on the selected goat model, looks up HUD and menu objects
 * by name, and hides every page. Each frame Update sends the first touch into InputHandler, which
 * hit-tests buttons against mGameState. Most buttons store a tag in _sButtonClickTag and pass this
 * GameObject to ButtonScalingAnimation.OnButtonClick, and ButtonClickAnimationComplete later acts
 * on the stored tag. Collision callbacks add points, advance the four task slots in TaskHandler
 * and write achievement progress to PlayerPrefs. A tutorial indexed by GameManager.Instance.tCount
 * (steps 1 to 7) walks through the buttons and records completion under "tutorialIndex".
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using P31;


public class GameplayManager : MonoBehaviour {

	private static GameplayManager _instance = null;
	
	/// <summary>
	/// Lazily caches the scene's GameplayManager through FindObjectOfType on first access. If none
	/// exists it returns null and searches again on the next access.
	/// </summary>
	public static GameplayManager Instance
	{
		get
		{
			if (_instance == null)
			{	
				_instance = (GameplayManager)FindObjectOfType(typeof(GameplayManager));
			}
			return _instance;
		}
	}

	/// <summary>
	/// Gates which buttons InputHandler answers and whether score is added. LateUpdate also reads
	/// it to run the vehicle-mount slow-motion easing in CameraChangeState.
	/// </summary>
	public eGAME_STATE mGameState;
	/// <summary>
	/// Camera preset index, cycled 1 to 3 by the camera button. It starts at 1, so the ChangeCamera
	/// call in Start applies preset 1.
	/// </summary>
	private int mi_CameraID = 1;

	public GameObject fadeBG;
	public Texture[] TutorialTexture;
	public GameObject TutorialText;


	private GameObject CharacterEnableButton;
	private GameObject CarEnableButton;
	private GameObject BikeEnableButton;
	private GameObject JumpButton;
	private GameObject PauseButton;
	private GameObject AchievementButton;
	private GameObject CameraButton;
	private GameObject GoatShadow;

	public GameObject MobileJoystick;

	public float levelCompleteTimer;
	
	public GameObject mg_Car;
	public GameObject mg_Bike;
	/// <summary>
	/// Font sizes for these labels are set from the screen width in Awake.
	/// </summary>
	public GUIText[] UIGUIText;

	[SerializeField]
	private GameObject AchievementUnlockHandler;
	[SerializeField]
	private GameObject dLoadingPage;


	//Ingame page
	public GameObject InGameUI;
	
	//LevelComplete
	[SerializeField]
	private GameObject LevelComplete;
	[SerializeField]
	private GameObject TaskPageInGame;

	//PausePage
	[SerializeField]
	private GameObject PausePage;
	
	//LevelFail
	[SerializeField]
	private GameObject TimeOut	;
	
	//Instructions page
	[SerializeField]
	private GameObject Instructions;

	//task Page
	[SerializeField]
	private GameObject TaskPopUp;
	
	private bool m_bIsLoadingPage = true;
	
	//pause page
	private GameObject pause_HomeButton;
	private GameObject pause_RetryButton;
	private GameObject pause_MG;
	private GameObject pause_Close;

	//TimeUP Page
	private GameObject TU_HomeButton;
	private GameObject TU_RetryButton;
	private GameObject TU_MG;

	private GameObject TU_FB;
	private GameObject TU_GP;
	private GameObject TU_Twitter;
	private GameObject TU_Messanger;
	private GameObject TU_WhatsApp;

	[SerializeField]
	private GameObject A_closeBtn;
	[SerializeField]
	private GameObject AchievementPopUp;
	
	private GameObject ScoringText;
	private GameObject GameScoreDisplay;
	private GameObject ScoringBase;
	private GameObject TimerBase;

	
	/// <summary>
	/// Which body the player currently controls: Character on foot, or Car or Bike after mounting.
	/// ChangeCamera and the proximity check both branch on it.
	/// </summary>
	public eGAME_CONTROLLER mGameContoller;
	
	/// <summary>
	/// Running total across all plays, loaded from PlayerPrefs in Awake and saved back on every
	/// scoring event.
	/// </summary>
	private int m_iTotalScore;
	private int m_iCurrentScore;
	/// <summary>
	/// Upper bound for checkForAchievementsComplete, which scans achievement keys suffixed 1
	/// through this value.
	/// </summary>
	private int m_iTotalAchievements = 10;
	[SerializeField]
	private GameObject _3DScoringText;	
    [SerializeField]
    private GameObject _Goat1;
    [SerializeField]
    private GameObject _Goat2;
    [SerializeField]
    private GameObject _Goat3;
	[SerializeField]
	private GameObject _Goat4;
	[SerializeField]
	private GameObject _Goat5;
	
	[SerializeField]
	private GameObject mg_ParticleForCarEnbling;
	/// <summary>
	/// Stores which button was pressed so ButtonClickAnimationComplete knows what to do once the
	/// press animation finishes.
	/// </summary>
	public string _sButtonClickTag;

	[SerializeField]
	private GameObject I_Close;

	/// <summary>
	/// Static, so it keeps counting time-ups across scene reloads. OnTimeUp wraps it back to 0 on
	/// every third time-up.
	/// </summary>
	public static int ShowRating;
	
	private void Awake()
	{
		// Keeps the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (LoadingPage.Instance) {
			LoadingPage.Instance.DisableDirectionLight();
		}

		// Scales the HUD text to the screen width, for example 960 px wide / 48 = font size 20.
		foreach(GUIText _lbl in  UIGUIText){
			_lbl.fontSize = Screen.width / 48;
		}
		
		// Activates only the goat matching the selection. If the selection is any value outside 1
		// to 5, all five stay inactive and deleteGoatUnused destroys every one of them.
		switch(GlobalVariables.g_iCurrentGoatSelected)
		{		
		case 1:
			_Goat1.SetActive(true);
			break;
		case 2:			
			_Goat2.SetActive(true);
			break;
		case 3:
			_Goat3.SetActive(true);
			break;
		case 4:
			_Goat4.SetActive(true);
			break;
		case 5:
			_Goat5.SetActive(true);
			break;
		}
		
		// These lookups run before the pages are hidden below, because GameObject.Find returns
		// only active objects. Any of these buttons that sits under a page hidden below would come
		// back null if the two blocks were swapped.
		CharacterEnableButton = GameObject.Find("CharacterEnableButton");
		CarEnableButton = GameObject.Find("CarEnableButton");
		BikeEnableButton = GameObject.Find("BikeEnableButton");
		JumpButton         = GameObject.Find("Jump Button");
		ScoringText 	   = GameObject.Find("ScoreIndicator");
		GameScoreDisplay   = GameObject.Find ("DisplayScore");
		PauseButton		   = GameObject.Find("PauseButton");
		AchievementButton  = GameObject.Find("AchievementButton");
		ScoringBase		   = GameObject.Find ("ScoreImg");
		TimerBase          = GameObject.Find ("TimeImg");
		CameraButton	   = GameObject.Find("CameraButton");
		
		pause_Close		   = GameObject.Find("pause_Close");
		pause_HomeButton   = GameObject.Find ("pause_Home");
		pause_RetryButton  = GameObject.Find ("pause_Retry");
		pause_MG		   = GameObject.Find ("PauseMoreGames");
		
		TU_FB			   = GameObject.Find ("FB");
		TU_HomeButton      = GameObject.Find ("TU_Home");
		TU_Messanger	   = GameObject.Find ("Messanger");
		TU_MG			   = GameObject.Find ("TU_Moregames");
		TU_RetryButton	   = GameObject.Find ("TU_Retry");
		TU_Twitter		   = GameObject.Find ("Twitter");
		TU_WhatsApp		   = GameObject.Find ("Whatsapp");

		// The vehicle and on-foot buttons start hidden; checkForEnablingCarButton shows them when
		// the player is near a vehicle or already in one.
		CharacterEnableButton.SetActive(false);
		
		CarEnableButton.SetActive(false);

		BikeEnableButton.SetActive(false);

		dLoadingPage.SetActive (false);
		InGameUI.SetActive (false);
		TaskPopUp.SetActive (false);
		PausePage.SetActive (false);
		TaskPageInGame.SetActive (false);
		LevelComplete.SetActive (false);
		TimeOut.SetActive (false);
		AchievementPopUp.SetActive (false);
		Instructions.SetActive (false);
		// Clears the stored score for this run; m_iCurrentScore restarts at zero to match.
		PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore,0);
		
		m_iCurrentScore = 0;
		m_iTotalScore = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored);
		
		AchievementButton.SetActive(false);

		// This has to follow the goat switch, since it destroys every goat that is not active at
		// this point.
		deleteGoatUnused();
	}

	/// <summary>
	/// Destroys each goat object that is not active. activeInHierarchy is also false when a parent
	/// is inactive, so a goat under an inactive parent is destroyed as well.
	/// </summary>
	void deleteGoatUnused(){
		if (!_Goat1.activeInHierarchy) {
			Destroy (_Goat1);
		}
		if (!_Goat2.activeInHierarchy) {
			Destroy (_Goat2);
		}
		if (!_Goat3.activeInHierarchy) {
			Destroy (_Goat3);
		}
		if (!_Goat4.activeInHierarchy) {
			Destroy (_Goat4);
		}
		if (!_Goat5.activeInHierarchy) {
			Destroy (_Goat5);
		}
	}

	void Start()
	{
		AchievementUnlockHandler.SetActive (false);
		// This is the same call HandleCharacterController makes with true when the player leaves a
		// vehicle. Mounting a vehicle passes false.
		CarUserControl.Instance.SetRigidBodyForCar(true);

		if(ScoringText){
			// Parks the score indicator at viewport coordinates (0.5, -0.1), which is centred
			// horizontally just below the bottom edge. destroyItweenComponentsForCollidedObject
			// resets it to the same spot.
			ScoringText.transform.position = new Vector3(0.5f,-0.1f,0.0f);		
		}
		// Applies the camera preset for mi_CameraID, which is 1 at scene start.
		ChangeCamera();


		if (gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.INGAME_page,-1);
		}

		if(GlobalVariables.mGameTheme == eGAME_THEME.CITY)
		{
			// Sends the unique-play event for this theme only once per install. The PlayerPrefs
			// key acts as the sent flag.
			if (Analytics.gua != null && !PlayerPrefs.HasKey("CityTheme")) {
				Analytics.gua.sendEventHit("uniqueplay","CityTheme", null);
				PlayerPrefs.SetInt("CityTheme",1);
				Debug.Log ("tracked elvel=CityTheme");
			}
		}
		else
		{
			if (Analytics.gua != null && !PlayerPrefs.HasKey("VillageTheme")) {
				Analytics.gua.sendEventHit("uniqueplay","VillageTheme", null);
				PlayerPrefs.SetInt("VillageTheme",1);
				Debug.Log ("tracked elvel=VillageTheme");
				Debug.Log ("Village Theme Analytics>>>>");
			}
		}
		// Joystick input stays off during the tutorial until step 7 turns it back on.
		if (IsTutorialComplete () == false) {
			MobileJoystick.GetComponent<Joystick> ().enabled = false;
		}
		
	}
	
	
	/// <summary>
	/// Infinite mode goes straight into play with the timer hidden. Task mode resets the tasks and
	/// shows TaskPopUp, and stays in TaskState until InGameUIEnable is called.
	/// </summary>
	public void SetToInGamePage()
	{
		Debug.Log (" GAMEPLAY :: "+GlobalVariables.mGamePlayMode);
		if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.INFINTE)
		{
			
			TimerBase.SetActive (false);
			Instructions.SetActive (false);
			mGameState  = eGAME_STATE.PlayState;
			InGameUI.SetActive	(true);
		}
		else
		{
			
			TaskHandler.Instance.resetTask ();
			mGameState = eGAME_STATE.TaskState;
			TaskPopUp.SetActive (true);
		}
	}
	
	
	/// <summary>
	/// Enters play, shows the HUD, and shows the task panel in task mode. It then resumes the
	/// tutorial at the current tCount; SetToAnimation does nothing once the tutorial is complete.
	/// </summary>
	public void InGameUIEnable()
	{
		
		mGameState  = eGAME_STATE.PlayState;
		
		InGameUI.SetActive	(true);
		if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
		{
			TaskPageInGame.SetActive(true);
		}

		SetToAnimation (GameManager.Instance.tCount);
	}

	void ShowToturial(bool isEnable)
	{
		if(isEnable)
		{

			fadeBG.SetActive(true);
			TutorialText.SetActive(true);
		}
		else
		{
			TutorialText.SetActive(false);
			fadeBG.SetActive(false);
		}

	}

	/// <summary>
	/// Moves the hint to pos at z 20 and shows TutorialTexture[tIndex]. It then drops the previous
	/// target to defaultzPos and raises the next target to z 15. GUITexture z sets draw order, so
	/// the hint and the highlighted button draw above lower-z elements.
	/// </summary>
	void SetToPosition(GameObject goFrist,GameObject goSecond,Vector2 pos,int tIndex,int defaultzPos)
	{
		TutorialText.transform.localPosition = new Vector3(pos.x,pos.y,20);
		TutorialText.GetComponent<GUITexture>().texture = TutorialTexture[tIndex]; //texture file

		goFrist.transform.localPosition = new  Vector3(goFrist.transform.localPosition.x ,goFrist.transform.localPosition.y,defaultzPos);
		goSecond.transform.localPosition = new  Vector3(goSecond.transform.localPosition.x ,goSecond.transform.localPosition.y,15);
	}

	/// <summary>
	/// Tutorial step table. 1 highlights the camera button, 2 the pause button, 3 the pause close
	/// button, 4 the task arrow, 5 jump, and 6 the joystick. Step 7 ends the tutorial. Each step
	/// stops the previous target's animation and sets its localScale to zero. Any index outside 1
	/// to 7 falls through and does nothing. TutorialTexture needs at least six entries (indices 0
	/// to 5).
	/// </summary>
	public void SetToAnimation(int aIndex)
	{
		if (IsTutorialComplete () == true) {
			return;
		}

		switch(aIndex){
		case 1:{
			ShowToturial(true);

			// Step 1 sets the hint directly instead of calling SetToPosition, because there is no
			// previous target to push back.
			TutorialText.transform.localPosition = new Vector3(0.63f,0.57f,15);
			TutorialText.GetComponent<GUITexture>().texture = TutorialTexture[0];

			CameraButton.transform.localPosition = new  Vector3(CameraButton.transform.localPosition.x , CameraButton.transform.localPosition.y ,15);
			CameraButton.GetComponent<Animation>().enabled = true;
			break;}
		case 2:{
			SetToPosition(CameraButton,PauseButton,new Vector2(0.64f,0.66f),1,0); // index aIndex = 2
			CameraButton.GetComponent<Animation>().enabled = false;
			CameraButton.transform.localScale = Vector3.zero;
			PauseButton.GetComponent<Animation>().enabled = true;
			break;}
		case 3:{
			SetToPosition(PauseButton,pause_Close, new Vector2(0.57f,0.57f),2,0); // index aIndex = 3
			PauseButton.GetComponent<Animation>().enabled = false;
			PauseButton.transform.localScale = Vector3.zero;
			pause_Close.GetComponent<Animation>().enabled = true;
			break;}

			//on PAUSE PAGE
		case 4:{
			SetToPosition(pause_Close, TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject , new Vector2(0.365f,0.7f),3,2);
			pause_Close.GetComponent<Animation>().enabled = false;
			pause_Close.transform.localScale = Vector3.zero;
			TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject.GetComponent<Animation>().enabled = true;
			break;}

		case 5:{
			SetToPosition(TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject, JumpButton, new Vector2(0.61f,0.13f),4,4);
			TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject.GetComponent<Animation>().enabled = false;
			TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject.transform.localScale = Vector3.zero;
			JumpButton.GetComponent<Animation>().enabled = true;
			break;}
		
		case 6:{
			SetToPosition(JumpButton, MobileJoystick, new Vector2(0.09f,0.15f),5,0);
			JumpButton.GetComponent<Animation>().enabled = false;
			JumpButton.transform.localScale = Vector3.zero;
			MobileJoystick.GetComponent<Animation>().enabled = true;
			break;}

		case 7:{
			ShowToturial(false);
			MobileJoystick.transform.localPosition = new Vector3(MobileJoystick.transform.localPosition.x,MobileJoystick.transform.localPosition.y,0); // ending point
			MobileJoystick.GetComponent<Joystick>().enabled =true;
			MobileJoystick.GetComponent<Animation>().enabled = false;
			MobileJoystick.transform.localScale = Vector3.zero;
			// Marks the tutorial done for all future plays. From here on IsTutorialComplete
			// returns true and SetToAnimation returns immediately.
			PlayerPrefs.SetInt ("tutorialIndex", 1);
			// The game timer starts only when the tutorial ends. On later plays it must be started
			// somewhere other than this path.
			GameTimerHandler.Instance.StartCountDown ();
			break;}
		}
	}
	
	void Update()
	{
		
		
		// The back key opens the pause page at once, skipping the button press animation.
		if (mGameState == eGAME_STATE.PlayState && Input.GetKeyDown(KeyCode.Escape)) {
			_sButtonClickTag = "PauseButton";
			EnablePausePage ();
		}

		// Only the first touch is read, and buttons react only to its Began phase.
		Touch[] toucharray = Input.touches;
		
		if(toucharray.Length > 0)
		{
			if(toucharray[0].phase == TouchPhase.Began)
				InputHandler(toucharray[0].position);
			
			// This runs every frame that any touch is present, whatever its phase. As a result,
			// vehicle proximity is only checked while the screen is being touched.
			checkForEnablingCarButton();
		}
	}
	
	/// <summary>
	/// A missing "tutorialIndex" key reads as 0, so a fresh install counts as not complete.
	/// </summary>
	public bool IsTutorialComplete()
	{
		if (PlayerPrefs.GetInt("tutorialIndex") == 0) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// GetScreenRect is in pixels, the same space as Touch.position, so hits are plain rectangle
	/// containment. Checks run in order, and several of them return early so one tap triggers one
	/// button.
	/// </summary>
	private void InputHandler(Vector3 toucPos)
	{
		// All input is ignored while this global animation flag is set.
		if(GlobalVariables.g_bIsAnimationAvaliable)
		{
			return;
		}

		//for tutorial
		if (mGameState == eGAME_STATE.PlayState)
		{
			// Tutorial steps 5 to 6 and 6 to 7 advance by tapping the highlighted control. These
			// blocks do not return, so the same tap can still reach the later checks.
			if(JumpButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && GameManager.Instance.tCount == 5){
				SoundHandler.Instance.PlayButtonClick ();
				GameManager.Instance.tCount = 6;
				SetToAnimation(GameManager.Instance.tCount);
			}
		}
		if (mGameState == eGAME_STATE.PlayState)
		{
			if(MobileJoystick.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && GameManager.Instance.tCount == 6){
				SoundHandler.Instance.PlayButtonClick ();
				GameManager.Instance.tCount = 7;
				SetToAnimation(GameManager.Instance.tCount);
			}
		}
		//end
		
		
		//CharacterEnableButton
		if(mGameState == eGAME_STATE.PlayState && CharacterEnableButton.activeInHierarchy == true)
		{
			// The on-foot button can only be visible while in a vehicle. HandleCharacterController
			// then dismounts whatever argument it is given.
			if(CharacterEnableButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
			{
				SoundHandler.Instance.PlayButtonClick();
				HandleCharacterController(eGAME_CONTROLLER.Character);
				return;
			}
		}
		//end
		
		//Pause Button
		if(mGameState == eGAME_STATE.PlayState && PauseButton)
		{
			if(PauseButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
			{
				// During the tutorial, pause only works at step 2. After the tutorial, tCount is
				// still set to 3, but SetToAnimation returns early so nothing is shown.
				if(IsTutorialComplete () == true || GameManager.Instance.tCount == 2)
				{
					SoundHandler.Instance.PlayButtonClick ();
					_sButtonClickTag = "PauseButton";
					PauseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
					GameManager.Instance.tCount = 3;
					SetToAnimation(GameManager.Instance.tCount);
					return;
				}
			}
		}
		
		//end
		
		if(mGameState == eGAME_STATE.PlayState && CameraButton)
		{
			if(CameraButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
			{

				if( IsTutorialComplete() == true || GameManager.Instance.tCount == 1)
				{
					SoundHandler.Instance.PlayButtonClick ();
					// Cycles 1, 2, 3, 1. During tutorial step 1 the player must tap three times,
					// for example 1 to 2, 2 to 3, and 3 to 4 which wraps to 1, and only the wrap
					// advances to step 2.
					mi_CameraID = mi_CameraID + 1;
					if(mi_CameraID > 3)
					{
						mi_CameraID = 1;
						
						if(IsTutorialComplete() == false)
						{
							GameManager.Instance.tCount = 2;
							SetToAnimation(GameManager.Instance.tCount);
						}
					}
					ChangeCamera();
					return;
				}				
			}
		}
		
		//pause page
		if(mGameState == eGAME_STATE.PauseState)
		{
			// Retry, Home and More Games on the pause page are locked until the tutorial is done;
			// only Close works during tutorial step 3.
			if(pause_RetryButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos)  && IsTutorialComplete() == true)
			{
				SoundHandler.Instance.PlayButtonClick ();
				_sButtonClickTag = "RetryButton";
				if(!pause_RetryButton.GetComponent<ButtonScalingAnimation>())
				{
					pause_RetryButton.AddComponent<ButtonScalingAnimation>();
				}
				// AddComponent above makes sure the scaling animation exists before OnButtonClick
				// is called on it.
				pause_RetryButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			}
			else if (pause_HomeButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && IsTutorialComplete() == true)
			{
				SoundHandler.Instance.PlayButtonClick ();
				_sButtonClickTag = "GamePlayHome";
				if (!pause_HomeButton.GetComponent<ButtonScalingAnimation>()) {
					pause_HomeButton.AddComponent<ButtonScalingAnimation>();
				}
				pause_HomeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			}
			else if (pause_MG.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && IsTutorialComplete() == true)
			{
				
		        SoundHandler.Instance.PlayButtonClick ();
		        _sButtonClickTag = "MoreGames";
		        moregames();
			}
			else if (pause_Close.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
			{
				if(IsTutorialComplete() == true || GameManager.Instance.tCount == 3)
				{
					SoundHandler.Instance.PlayButtonClick ();
					_sButtonClickTag = "PauseCloseButton";
					pause_Close.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
					GameManager.Instance.tCount = 4;
					SetToAnimation(GameManager.Instance.tCount);
				}
			}
		}
		else if(mGameState == eGAME_STATE.GameOverState)
		{
			if(TU_RetryButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
			{
				SoundHandler.Instance.PlayButtonClick ();
				_sButtonClickTag = "RetryButton";
				if(!TU_RetryButton.GetComponent<ButtonScalingAnimation>())
				{
					TU_RetryButton.AddComponent<ButtonScalingAnimation>();
				}
				TU_RetryButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
				// After OnButtonClick the retry press also runs the menu page action and shows the
				// plus buttons.
				gameConfigs.mee.runActions(gameConfigs.MENU_page, -1);
				PlusButtonsAPIExample.mee.ShoweButtons();
			}
			else if (TU_HomeButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
			{
				SoundHandler.Instance.PlayButtonClick ();
				_sButtonClickTag = "GamePlayHome";
				if (!TU_HomeButton.GetComponent<ButtonScalingAnimation>()) {
					TU_HomeButton.AddComponent<ButtonScalingAnimation>();
				}
				TU_HomeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);

				gameConfigs.mee.runActions(gameConfigs.MENU_page, -1);
			}
			else if (TU_MG.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
			{
		        SoundHandler.Instance.PlayButtonClick ();
		        _sButtonClickTag = "MoreGames";
		        moregames();    		
			}
			// This is a separate if rather than an else if, so the share check runs even when an
			// earlier game-over button was hit.
			if (TU_FB.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
			{
				print ("Share MTS.....");
				GameConfigs2015.share ();
				SoundHandler.Instance.PlayButtonClick ();
				_sButtonClickTag = "GamePlayFB";
			}
			
			
			
		}
		else if(mGameState == eGAME_STATE.ShowAchievement)
		{
			// The achievement close button only responds in task mode. The instructions close
			// button only responds while the instructions page is active.
			if(A_closeBtn.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
			{
				SoundHandler.Instance.PlayButtonClick ();
				AchievementPopUp.SetActive(false);
				mGameState = eGAME_STATE.PlayState;
				InGameUI.SetActive(true);
			}
			else if (I_Close.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && Instructions.activeInHierarchy == true) 
			{
				SoundHandler.Instance.PlayButtonClick ();
				Instructions.SetActive(false);
				mGameState = eGAME_STATE.PlayState;
				InGameUI.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Acts on the tag stored by the last button press. Retry additionally sets
	/// GoatMenuHandler.isRetryPress. Both Retry and Home go through LoadingScene, which receives
	/// its destination in g_sSceneToBeLoaded. The social tags only log.
	/// </summary>
	public void ButtonClickAnimationComplete()
	{
		switch (_sButtonClickTag) {
		case "PauseButton":
				EnablePausePage();
				break;
		case "RetryButton":
			GoatMenuHandler.isRetryPress = true;
			GlobalVariables.g_sSceneToBeLoaded = "GoatSelectionScene";
			Application.LoadLevel("LoadingScene");
			break;
		case "PauseCloseButton":
				ClosePausePage();
				break;
			case "GamePlayHome":
				GlobalVariables.g_sSceneToBeLoaded = "GoatSelectionScene";
				Application.LoadLevel("LoadingScene");
				break;
				
			case "GamePlayFB":
				Debug.Log("FB -- ");
				break;
			case "GameplayWhatsapp":
				Debug.Log("Whats app -- ");
				break;

			case "MessangerBtn":
				Debug.Log("Messanger -- ");
				break;
			case "GamePlayTwitter":
				Debug.Log("Twitter -- " );
				break;
			case "gPlusBtn":
				Debug.Log("G Plus");
				break;
		
		case "MoreGames":
				break;
				
				
			default:
				break;
		}
	}
	void moregames()
	{
		Debug.Log ("More Games");
		GameConfigs2015.moreGames();
	}
	
	/// <summary>
	/// Entering PauseState removes the HUD and makes InputHandler answer only pause-page buttons.
	/// The task panel stays visible during the tutorial, whose step 4 highlights TaskInGamePage's
	/// arrow button.
	/// </summary>
	void EnablePausePage()
	{
		PausePage.SetActive(true);
		mGameState = eGAME_STATE.PauseState;
		InGameUI.SetActive(false);
		TimerBase.SetActive(false);
        if (IsTutorialComplete() == true) {
            TaskPageInGame.SetActive(false); 
        }
	}
	
	/// <summary>
	/// Restores the HUD and, in task mode, the timer and task panel. mGameState is not changed
	/// here. The page itself is closed by PausePageHandler.AnimateButtonAndDisable.
	/// </summary>
	public void ClosePausePage()
	{
		InGameUI.SetActive(true);
		if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
		{
			TimerBase.SetActive(true);
			TaskPageInGame.SetActive(true);
		}
		PausePage.GetComponent<PausePageHandler>().AnimateButtonAndDisable();
	}

	IEnumerator SetToLevelFailState()
	{
		// WaitForSeconds uses scaled time, so the delay stretches if Time.timeScale is below 1.
		yield return new WaitForSeconds(1.0f);
		InGameUI.SetActive(false);
		TimeOut.SetActive(true);
		Debug.Log("LevelFail");
		
	}
	
	/// <summary>
	/// Schedules three things: the fail page after 1 s, the tutorial overlay closed at once, and
	/// the level-fail page action after 3.5 s. ShowRating counts calls, so on every third time-up
	/// it resets to 0 and prints.
	/// </summary>
	public void OnTimeUp()
	{
		StartCoroutine(SetToLevelFailState());

		ShowToturial(false);
		ShowRating++;

		if (ShowRating == 3) {
			ShowRating = 0;
			print ("show rating here.............");
		}
		Invoke ("levelFailAdd",  3.5f);
	}
	void levelFailAdd(){
		Debug.Log ("Exception: Levelfail page");
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,-1);
	}
	
	/// <summary>
	/// If already in a vehicle, any call dismounts: the character is unparented, the jump button
	/// comes back and the shadow is shown again. On foot, Car or Bike starts mounting, and
	/// Character does nothing. _bChangingContoller blocks the proximity check from mounting again
	/// during the 0.4 s delay before EnableParticleForCarEnabling commits the change.
	/// </summary>
	private void	HandleCharacterController(eGAME_CONTROLLER mController)
	{
		if(mGameContoller == eGAME_CONTROLLER.Bike ||mGameContoller == eGAME_CONTROLLER.Car )
		{
			//Enable CharacterController
			CharacterController.Instance.DisableCarDrivingAnimation();
			mGameContoller = eGAME_CONTROLLER.Character;
			CarUserControl.Instance.SetRigidBodyForCar(true);
			CharacterController.Instance.transform.parent = null;
			JumpButton.GetComponent<GUITexture>().enabled =true;
			ChangeCamera();
			if(GoatShadow)
			{
				GoatShadow.SetActive(true);
			}
		}
		else
		{
			if(mController == eGAME_CONTROLLER.Car)
			{
				_bChangingContoller = true;
				mg_Car.GetComponent<CarUserControl>().SetRigidBodyForCar(false);
				CharacterController.Instance.Jump();
				CharacterController.Instance.DisableCollider();
				StartCoroutine(EnableParticleForCarEnabling(0.4f,eGAME_CONTROLLER.Car));
			}
			else if(mController == eGAME_CONTROLLER.Bike)
			{
				_bChangingContoller = true;
				mg_Bike.GetComponent<CarUserControl>().SetRigidBodyForCar(false);
				CharacterController.Instance.Jump();
				CharacterController.Instance.DisableCollider();
				StartCoroutine(EnableParticleForCarEnabling(0.4f,eGAME_CONTROLLER.Bike));
			}
		}
	}


	/// <summary>
	/// Counts LateUpdate frames before the time scale starts recovering. At 0.05 per frame, the 0.5
	/// target is reached after about ten frames.
	/// </summary>
	private float mf_TimerForDelay;
	private float mf_TargetTimer = 0.5f;
	void LateUpdate()
	{
		// Runs only after RotateCameraOnCarSelect has set the time scale below 1. The steps are
		// counted per frame, not per second. From 0.75 at +0.02 a frame, time returns to 1 in
		// about 13 frames after the delay, with the field of view widening by 0.5 per frame toward
		// 60.
		if(mGameState == eGAME_STATE.CameraChangeState && Time.timeScale <1)
		{
			if(Camera.main.fieldOfView < 60)
			{
				Camera.main.fieldOfView += 0.5f;
			}
			
			if(mf_TimerForDelay < mf_TargetTimer)
			{
				mf_TimerForDelay += 0.05f;
			}
			else
			{
				Time.timeScale += 0.02f;
			}
			// Snaps the field of view and time scale to exact values, clears the delay counter for
			// the next mount, and returns to PlayState.
			if(Time.timeScale >= 1)
			{
				Camera.main.fieldOfView = 60;				
				mf_TimerForDelay = 0.0f;
				Time.timeScale = 1;
				mGameState = eGAME_STATE.PlayState;
			}
		}
		
		// Achievements are checked every play frame, but only in task mode.
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
		{
			if(mGameState == eGAME_STATE.PlayState)
			{
				checkForAchievementsComplete();
			}
		}
	}
	/// <summary>
	/// Sets the state and time scale that start the easing in LateUpdate.
	/// </summary>
	private void RotateCameraOnCarSelect()
	{
		mGameState = eGAME_STATE.CameraChangeState;
		Time.timeScale = 0.75f;
	}
	private void invokeForTimeScaleChannge()
	{
		mGameState = eGAME_STATE.PlayState;
		Time.timeScale = 1;
		
	}

	
	/// <summary>
	/// Set while a mount is pending, so repeated proximity checks do not restart it.
	/// </summary>
	private bool _bChangingContoller;
	/// <summary>
	/// Records that the vehicle button was shown, so the out-of-range branch hides the buttons once
	/// rather than every frame.
	/// </summary>
	private bool mb_ButtonEnable;
	
	
	/// <summary>
	/// On foot, the car is checked first with a 4.5 radius, then the bike with 4.0. For example,
	/// with the car 4.2 away and the bike 3.0 away, the car is mounted. Mounting starts
	/// automatically on proximity. While driving, the on-foot button is kept visible.
	/// </summary>
	private void checkForEnablingCarButton()
	{
		if(mGameContoller == eGAME_CONTROLLER.Character && ! _bChangingContoller)
		{
			Vector3 carPosition = mg_Car.transform.position;
			Vector3 bikePosition = Vector3.zero;
			if(mg_Bike){
				bikePosition  = mg_Bike.transform.position;
			}
			Vector3 characterPosition = CharacterController.Instance.transform.position;	

			float carDistance =  Vector3.Distance(carPosition,characterPosition);
			float bikeDistance =  Vector3.Distance(bikePosition,characterPosition);
		
			// With no bike in the scene, bikeDistance is forced to 1000, far past the 4.0
			// threshold, so the bike branch can never fire.
			if (mg_Bike == null) {
				bikeDistance = 1000;
			}
			if(carDistance< 4.5f)
			{
				// In task mode, while achievement 3 is still locked, each car mount adds one to
				// its progress.
				if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"3") == 0) {
					int g_curr_val = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"3");
					g_curr_val++;
					PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"3", g_curr_val);
				}
				JumpButton.GetComponent<GUITexture>().enabled = false;
				mb_ButtonEnable  = true;
				CarEnableButton.SetActive(true);
                CharacterEnableButton.SetActive(false);
				HandleCharacterController(eGAME_CONTROLLER.Car);
			}
			else if(bikeDistance< 4.0f)
			{
				JumpButton.GetComponent<GUITexture>().enabled = false;
				mb_ButtonEnable  = true;
				CarEnableButton.SetActive(true);
                CharacterEnableButton.SetActive(false);
				HandleCharacterController(eGAME_CONTROLLER.Bike);
			}
			else if(mb_ButtonEnable)
			{
				mb_ButtonEnable  = false;
				CarEnableButton.SetActive(false);
                CharacterEnableButton.SetActive(false);
			}
			
			
		}
		else if(mGameContoller == eGAME_CONTROLLER.Car || mGameContoller == eGAME_CONTROLLER.Bike)
		{
            if (CharacterEnableButton.activeInHierarchy == false) {
                CharacterEnableButton.SetActive(true);
            }
		}
	}
	
	/// <summary>
	/// If no prefab is assigned, nothing happens, including no score, because the score is added
	/// inside getScoringValueBasedOnObjHit. The spawned text rises 1 unit over 1 s and fades over 2
	/// s. iTween then calls destroyScoreObj on this object with the text instance.
	/// </summary>
	public void onObjectCollided(eOBJECT_TYPE _objType,Vector3 pos)
	{
		if(!_3DScoringText)
		{
			return;
		}
		GameObject scoreObj = (GameObject) Instantiate ( _3DScoringText);
		scoreObj.name = "Score";
		
		scoreObj.transform.position = pos;
		scoreObj.transform.LookAt(Camera.main.transform);
		scoreObj.GetComponent<TextMesh>().text = getScoringValueBasedOnObjHit(_objType);
		
		iTween.MoveBy(scoreObj,iTween.Hash("y",1.0f,"time",1.0f,"easetype",iTween.EaseType.linear));
		iTween.FadeTo(scoreObj,iTween.Hash("a",0.0f,"time",2.0f,"easetype",iTween.EaseType.linear,"oncomplete","destroyScoreObj","oncompletetarget",gameObject,"oncompleteparams",scoreObj));
		
	
		
		// The display reads m_iCurrentScore after getScoringValueBasedOnObjHit has already added
		// this hit's points.
		if(GameScoreDisplay)
		{
			GameScoreDisplay.GetComponent<GUIText>().text = m_iCurrentScore.ToString();
		}
		
	}
	/// <summary>
	/// Public so the iTween oncomplete callback, which is called by name, can reach it.
	/// </summary>
	public void destroyScoreObj(GameObject _obj)
	{
		DestroyObject(_obj);
	}
	
	/// <summary>
	/// Strips running iTween components from the score indicator and puts it back at the off-screen
	/// position used in Start.
	/// </summary>
	void destroyItweenComponentsForCollidedObject()
	{
		Component[] components = ScoringText.GetComponents(typeof(iTween));
        if (components == null || components.Length <= 0)
		{
			return;
		}
		foreach(Component _comp in components)
		{
			Destroy (_comp);
		}
        if (ScoringText)
        {
            ScoringText.transform.position = new Vector3(0.5f, -0.1f, 0.0f);
        }
	}
	
	/// <summary>
	/// Marks task slot tindex as done once its counter reaches the target, for example a counter of
	/// 3 with a target of 3. Callers only increment slots still set to "0", so a finished slot
	/// stops counting. Level complete starts when all four slots are "1".
	/// </summary>
	private void SetToTaskHandler(int  tindex, int missionTask, int totalTask)
	{

		if (missionTask >= totalTask) 
		{
			TaskHandler.Instance.TASK[tindex] = "1";
			Debug.Log( "1St Task Complete");
			PlayerPrefs.SetInt ("LevelDone", 1);
		}
		
		if(TaskHandler.Instance.TASK[0].Equals("1") && TaskHandler.Instance.TASK[1].Equals("1") &&  TaskHandler.Instance.TASK[2].Equals("1") && TaskHandler.Instance.TASK[3].Equals("1") )
		{
			
			StartCoroutine(SetToLevelCompleteState());
		}
	}

	/// <summary>
	/// Leaving PlayState at once stops further scoring and achievement checks. The page appears 1.5
	/// s later, and the page action runs 2.5 s after that.
	/// </summary>
	IEnumerator SetToLevelCompleteState()
	{
		InGameUI.SetActive(false);
		mGameState = eGAME_STATE.GameWinState;
		yield return new WaitForSeconds(1.5f);
		
		LevelComplete.SetActive(true);
		PlusButtonsAPIExample.mee.ShoweButtons();

		 Invoke ("LevelComplete_Ad",  2.5f);
	}

	void LevelComplete_Ad(){
		Debug.Log ("Exception: Level complete page");
		gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, -1);
	}



	/// <summary>
	/// Returns the floating label and also applies the hit's side effects: sound, points, task
	/// counters and achievement progress. Task slots: 0 is fruit shop or bicycle, 1 is cart or
	/// barricade, 2 is banana tree or traffic light, 3 is sunflower or streetlamp. An unlisted type
	/// scores 0 and returns "+0".
	/// </summary>
	string getScoringValueBasedOnObjHit(eOBJECT_TYPE mObjectType)
	{
		float fscore_Val = 0.0f;
		string mScoreingPrefix = string.Empty;
		switch(mObjectType)
		{
		case eOBJECT_TYPE.WOODENBOX:
			SoundHandler.Instance.PlayHitBox();
			mScoreingPrefix = "Wooden Box ";
			fscore_Val = 5.0f;
			break;
		case eOBJECT_TYPE.APPLE_FRUIT_BOX:
			SoundHandler.Instance.PlayHitSteel();
			mScoreingPrefix = "Apple Box ";
			fscore_Val = 5.0f;
			break;
		
			
		case eOBJECT_TYPE.MANGO_BOX:
			SoundHandler.Instance.PlayHitSteel();
			fscore_Val = 5.0f;
			mScoreingPrefix = "Mango Box ";
			break;
		case eOBJECT_TYPE.WATERMELON_BOX:
			SoundHandler.Instance.PlayHitSteel();
			mScoreingPrefix = "WaterMelon Box ";
			fscore_Val = 10.0f;
			break;
		case eOBJECT_TYPE.CART:
			SoundHandler.Instance.PlayHitWood();
			mScoreingPrefix = "Cart ";
			fscore_Val = 10.0f;
			
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
			{
				if(TaskHandler.Instance.TASK[1].Equals("0"))
				{
						TaskHandler.Instance.mtSecond += 1;
						SetToTaskHandler(1,TaskHandler.Instance.mtSecond,TaskHandler.Instance.mSecond[TaskHandler.Instance.currentTaskIndex]);
					}
			}
			break;
		case eOBJECT_TYPE.CART_WHEEL:
			SoundHandler.Instance.PlayHitWood();
			mScoreingPrefix = "Cart Wheel ";
			fscore_Val = 15.0f;
			break;			
		case eOBJECT_TYPE.BANANA_TREE:
			SoundHandler.Instance.PlayHitWood();
			mScoreingPrefix = "Banana Tree ";
			
			fscore_Val = 10.0f;
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
			{
				if(TaskHandler.Instance.TASK[2].Equals("0"))
				{
					TaskHandler.Instance.mtThird += 1;
					SetToTaskHandler(2,TaskHandler.Instance.mtThird,TaskHandler.Instance.mThird[TaskHandler.Instance.currentTaskIndex]);
				}
				if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"6") == 0) {
					int g_curr_val = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"6");
					g_curr_val++;
					PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"6", g_curr_val);
				}
			}
			break;
		case eOBJECT_TYPE.FENCE:
			mScoreingPrefix = "Fence ";
			 fscore_Val = 10.0f;
			SoundHandler.Instance.PlayHitTRafficLight();
			break;
		case eOBJECT_TYPE.CABBAGE:
			SoundHandler.Instance.PlayHitSteel();
			fscore_Val = 5.0f;
			mScoreingPrefix = "Cabbage ";
			break;
		case eOBJECT_TYPE.PUMPKIN:
			SoundHandler.Instance.PlayHitSteel();
			fscore_Val = 5.0f;
			mScoreingPrefix = "Pumpkin ";
			break;
			
		case eOBJECT_TYPE.GRAPES:
			SoundHandler.Instance.PlayHitSteel();
			mScoreingPrefix = "Grapes ";
			fscore_Val = 10.0f;
			break;
		case eOBJECT_TYPE.REDFLOWER:
			SoundHandler.Instance.PlayHitSteel();
			mScoreingPrefix = "Flower ";
			fscore_Val = 20.0f;
			break;
		case eOBJECT_TYPE.SUNFLOWER:
			SoundHandler.Instance.PlayHitSteel();
			mScoreingPrefix = "Sun Flower ";
			fscore_Val = 5.0f;
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
			{
				if(TaskHandler.Instance.TASK[3].Equals("0"))
				{
					TaskHandler.Instance.mtFourth += 1;
					SetToTaskHandler(3,TaskHandler.Instance.mtFourth,TaskHandler.Instance.mFourth[TaskHandler.Instance.currentTaskIndex]);
				}
			}
			break;
		case eOBJECT_TYPE.WOOD:
			SoundHandler.Instance.PlayHitWood();
			mScoreingPrefix = "Wood Bunch ";
			fscore_Val = 10.0f;
			break;
		case eOBJECT_TYPE.BARREL:
			SoundHandler.Instance.PlayHitWood();
			fscore_Val = 5.0f;
			mScoreingPrefix = "Barrel ";
			break;
		case eOBJECT_TYPE.FRUIT_SHOP:
			SoundHandler.Instance.PlayHitBox();
			mScoreingPrefix = "Fruit Shop ";
			fscore_Val = 20.0f;
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
			{
				if(TaskHandler.Instance.TASK[0].Equals("0"))
				{
					TaskHandler.Instance.mtFrist += 1;
					SetToTaskHandler(0,TaskHandler.Instance.mtFrist,TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex]);
				}
				if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"4") == 0) {
					int g_curr_val = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"4");
					g_curr_val++;
					PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"4", g_curr_val);
				}
			}
			break;
		case eOBJECT_TYPE.POT:
			SoundHandler.Instance.PlayHitSteel();
			fscore_Val = 10.0f;
			mScoreingPrefix = "Pot ";
			break;
		//---------------------------------
		//VILLAGE COLLISION
		
		case eOBJECT_TYPE.WOODEN_BUCKET:
		case eOBJECT_TYPE.WOODEN_BOX_1:
		case eOBJECT_TYPE.WOODEN_BOX_2:
		case eOBJECT_TYPE.WOODEN_BOX_3:
			SoundHandler.Instance.PlayHitTRafficLight();
			mScoreingPrefix = "Wooden Box ";
			fscore_Val = 5.0f;
			// Wooden boxes feed achievement 5, but the bucket shares this case and is excluded by
			// the type check.
			if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && mObjectType != eOBJECT_TYPE.WOODEN_BUCKET && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"5") == 0) {
				int g_curr_val = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"5");
				g_curr_val++;
				PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"5", g_curr_val);
			}
			break;
		case eOBJECT_TYPE.COIN_BOX:
			SoundHandler.Instance.PlayHitBox();
			mScoreingPrefix = "Coin Box ";
			// Random.Range with ints excludes the upper bound, so this gives 10 × 2..19, a
			// multiple of 10 from 20 to 190.
			fscore_Val = 10 * UnityEngine.Random.Range(2,20);
			
			break;
		//---------------------------------
		//CITY COLLISION
		
		case eOBJECT_TYPE.CITY_BARRICADE:
			SoundHandler.Instance.PlayHitWood();
			mScoreingPrefix = "Barricade ";
			fscore_Val = 5.0f;
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
			{
				if(TaskHandler.Instance.TASK[1].Equals("0"))
				{
						TaskHandler.Instance.mtSecond += 1;
						SetToTaskHandler(1,TaskHandler.Instance.mtSecond,TaskHandler.Instance.mSecond[TaskHandler.Instance.currentTaskIndex]);
					}
			}
			break;
		case eOBJECT_TYPE.CITY_BICYCLE:
			SoundHandler.Instance.PlayHitSteel();
			mScoreingPrefix = "BiCycle ";
			fscore_Val = 20.0f;
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
			{
				if(TaskHandler.Instance.TASK[0].Equals("0"))
				{
					TaskHandler.Instance.mtFrist += 1;
					SetToTaskHandler(0,TaskHandler.Instance.mtFrist,TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex]);
				}
			}
			break;
		case eOBJECT_TYPE.CITY_DUSTBIN:
			SoundHandler.Instance.PlayHitBox();
			mScoreingPrefix = "DustBin ";
			fscore_Val = 10.0f;
			break;
		
		case eOBJECT_TYPE.CITY_FIREHYDRANT:
			SoundHandler.Instance.PlayHitBox();
			mScoreingPrefix = "Fire Hydrant ";
			fscore_Val = 5.0f;
			break;
		case eOBJECT_TYPE.CITY_GARBBAGEBAG:
			SoundHandler.Instance.PlayHitWood();
			mScoreingPrefix = "Bag ";
			fscore_Val = 5.0f;
			break;	
		case eOBJECT_TYPE.CITY_GARBBAGECOLLECTOR:
			SoundHandler.Instance.PlayHitBox();
			mScoreingPrefix = "Garbbage Collector ";
			fscore_Val = 10.0f;
			break;		
		case eOBJECT_TYPE.CITY_MAILBOX:
			SoundHandler.Instance.PlayHitBox();
			mScoreingPrefix = "Mail Box ";
			fscore_Val = 15.0f;
			break;
		case eOBJECT_TYPE.CITY_PAPERBOX:
			SoundHandler.Instance.PlayHitBox();
			mScoreingPrefix = "Papaer Box ";
			fscore_Val = 5.0f;
			break;
		case eOBJECT_TYPE.CITY_PATHBLOCKER:
			SoundHandler.Instance.PlayHitBox();
			mScoreingPrefix = "Path Blocker ";
			fscore_Val = 5.0f;
			break;	
		case eOBJECT_TYPE.CITY_STREETLAMP:
			SoundHandler.Instance.PlayHitSteel();
			mScoreingPrefix = "StreetLight ";
			fscore_Val = 5.0f;
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
			{
				if(TaskHandler.Instance.TASK[3].Equals("0"))
				{
						TaskHandler.Instance.mtFourth += 1;
						SetToTaskHandler(3,TaskHandler.Instance.mtFourth,TaskHandler.Instance.mFourth[TaskHandler.Instance.currentTaskIndex]);
					}
			}
			break;
		case eOBJECT_TYPE.CITY_WOODENCARTE:
			SoundHandler.Instance.PlayHitWood();
			mScoreingPrefix = "Wooden Box ";
			fscore_Val = 10.0f;
			break;	
		case eOBJECT_TYPE.CITY_TRAFFICLIGHT:
			mScoreingPrefix = "Traffic Light ";
			fscore_Val = 10.0f;
			SoundHandler.Instance.PlayHitTRafficLight();
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK)
			{
				if(TaskHandler.Instance.TASK[2].Equals("0"))
				{
					TaskHandler.Instance.mtThird += 1;
					SetToTaskHandler(2,TaskHandler.Instance.mtThird,TaskHandler.Instance.mThird[TaskHandler.Instance.currentTaskIndex]);
				}
				if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"7") == 0) {
					int g_curr_val = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"7");
					g_curr_val++;
					PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"7", g_curr_val);
				}
			}
			break;
		
		case eOBJECT_TYPE.CITY_STREETSIGN_1:
		case eOBJECT_TYPE.CITY_STREETSIGN_2:
		case eOBJECT_TYPE.CITY_STREETSIGN_3:
		case eOBJECT_TYPE.CITY_STREETSIGN_4:
		case eOBJECT_TYPE.CITY_STREETSIGN_5:
		case eOBJECT_TYPE.CITY_STREETSIGN_6:
		case eOBJECT_TYPE.CITY_STREETSIGN_7:
		case eOBJECT_TYPE.CITY_STREETSIGN_8:
		case eOBJECT_TYPE.CITY_STREETSIGN_9:
		case eOBJECT_TYPE.CITY_STREETSIGN_10:
		case eOBJECT_TYPE.CITY_STREETSIGN_11:
		case eOBJECT_TYPE.CITY_STREETSIGN_12:
		case eOBJECT_TYPE.CITY_STREETSIGN_13:
		case eOBJECT_TYPE.CITY_STREETSIGN_14:
				mScoreingPrefix = "Sign Board ";
				fscore_Val = 5.0f;
				SoundHandler.Instance.PlayHitSteel();
				if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"10") == 0) {
					int g_curr_val = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"10");
					g_curr_val++;
					PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"10", g_curr_val);
				}
			break;
		}
		// Overwrites the name prefix set in each case, so the label shown is only the points, for
		// example "+15".
		mScoreingPrefix = "+"+fscore_Val;
		// Points count only in PlayState. Hits during the mount slow motion, pause or after a win
		// score nothing but still play sounds and advance task counters.
		if(mGameState == eGAME_STATE.PlayState)
		{
			m_iCurrentScore += (int)fscore_Val;
			m_iTotalScore += (int)fscore_Val;
			PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,m_iTotalScore);
			PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore,m_iCurrentScore);
		}
		//achievemtns
		if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"1") == 0) {
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"1", m_iCurrentScore);
		}
		if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"2") == 0) {
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"2", m_iCurrentScore);
		}
		return mScoreingPrefix;
	}
	
	/// <summary>
	/// Vehicle-versus-car hits give 25 and feed achievement 8. Any other hit gives 20 and feeds
	/// achievement 9. No floating text is spawned here.
	/// </summary>
	public void ScoringForCarAndHumanHit(bool isCar)
	{
		int fscore_Val = 0;
		int g_curr_val = 0;
		if(isCar)
		{
			fscore_Val = 25;
			if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"8") == 0) {
				g_curr_val = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"8");
				g_curr_val++;
				PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"8", g_curr_val);
			}
		}
		else
		{
			fscore_Val = 20;
			if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"9") == 0) {
				g_curr_val = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"9");
				g_curr_val++;
				PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"9", g_curr_val);
			}
		}

		if(mGameState == eGAME_STATE.PlayState)
		{
			m_iCurrentScore += fscore_Val;
			m_iTotalScore += fscore_Val;
			PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,m_iTotalScore);
			PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore,m_iCurrentScore);
		}

		if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"1") == 0) {
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"1", m_iCurrentScore);
		}
		if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"2") == 0) {
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"2", m_iCurrentScore);
		}
	}
	
	/// <summary>
	/// Same 20 points and achievement 9 progress as the non-car branch of ScoringForCarAndHumanHit.
	/// </summary>
	public void ScoringForGoatCollsion()
	{
		int fscore_Val = 0;
		int g_curr_val = 0;
		
			fscore_Val = 20;
			if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"9") == 0) {
				g_curr_val = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"9");
				g_curr_val++;
				PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"9", g_curr_val);
			}
		
		
		if(mGameState == eGAME_STATE.PlayState)
		{
			m_iCurrentScore += fscore_Val;
			m_iTotalScore += fscore_Val;
			PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,m_iTotalScore);
			PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore,m_iCurrentScore);
		}
		if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"1") == 0) {
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"1", m_iCurrentScore);
		}
		if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"2") == 0) {
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"2", m_iCurrentScore);
		}
	}

	/// <summary>
	/// For each achievement i from 1 to 10, the flag, progress and target live in PlayerPrefs under
	/// the shared key prefix plus i. Setting the flag before showing the unlock makes each
	/// achievement fire once. A missing target reads as 0, which any progress satisfies on the next
	/// check.
	/// </summary>
	private void checkForAchievementsComplete()
	{
		if(AchievementsHandler.Instance == null)
		{
			return;
		}
		for(int i = 1; i <= m_iTotalAchievements; i++)
		{
			// Key map from the scoring code: 1 and 2 run score, 3 car mounts, 4 fruit shop, 5
			// wooden boxes, 6 banana trees, 7 traffic lights, 8 car hits, 9 other or goat hits, 10
			// sign boards.
			string achievementBoolKey = GlobalVariables.g_sAchievementBool + i;
			if(PlayerPrefs.GetInt(achievementBoolKey) == 0)
			{
				string achievementCurValKey = GlobalVariables.g_sAchievementCurVal + i;
				int targetVal = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementTarget + i);
				int currentVal = PlayerPrefs.GetInt(achievementCurValKey);
				if(targetVal <= currentVal)
				{
					PlayerPrefs.SetInt(achievementBoolKey, 1);
					ShowAchievementUnlock(i);
				}
			}
		}
	}

	private void ShowAchievementUnlock(int achievemntUnlockedVal)
	{
		if(AchievementsHandler.Instance == null && AchievementAnimationScript.Instance == null)
		{
			return;
		}
		AchievementAnimationScript.Instance.StartAnimationForAchievements(achievemntUnlockedVal);
	}
	
	[SerializeField]
	private SmooothFollowCamera CameraObjScript;
	private GameObject cameraLookAt;
	/// <summary>
	/// Presets: 1 is follow distance 3 and height 1.5 (4.5 and 1.0 in a car), 2 is close at 0.65
	/// and 0.2 (1.2 and 0.5 in a car), 3 is 5 and 1.25 with the look-at turned -10 degrees. Only
	/// Car changes presets 1 and 2, so the bike uses the on-foot values.
	/// </summary>
	private void ChangeCamera()
	{
		cameraLookAt = GameObject.Find ("CamLookAt");
		
		switch(mi_CameraID)
		{
			case 1:
			{
				CameraObjScript.distance = 3.0f;
				CameraObjScript.height = 1.5f;
				cameraLookAt.transform.localEulerAngles = new Vector3(0,0,0);
				if(mGameContoller == eGAME_CONTROLLER.Car)
				{
					CameraObjScript.distance = 4.5f;
					CameraObjScript.height = 1.0f;
					cameraLookAt.transform.localEulerAngles = new Vector3(0,0,0);
					Debug.Log("CAM ID ONE"+mi_CameraID);
				}
				
				break;
			}
				
			case 2:
			{
				CameraObjScript.distance = 0.65f;
				CameraObjScript.height =  0.2f;
				cameraLookAt.transform.localEulerAngles = new Vector3(0,0,0);
				if(mGameContoller == eGAME_CONTROLLER.Car)
				{
					CameraObjScript.distance = 1.2f;
					CameraObjScript.height =  0.5f;
					cameraLookAt.transform.localEulerAngles = new Vector3(0,0,0);
					Debug.Log("CAM ID TWO "+mi_CameraID);
				}
				
				break;
			}
				
			case 3:
			{
				CameraObjScript.distance = 5.0f;
				CameraObjScript.height = 1.25f;
				cameraLookAt.transform.localEulerAngles = new Vector3(0,-10,0);
				break;
			}

		}
	}

	#region  Particle for Car Enabling

	/// <summary>
	/// After the delay it commits the controller and clears the pending flag. It then hides the
	/// goat shadow, caching it for the dismount path, and parents the character to the chosen
	/// vehicle. The state becomes CameraChangeState, which blocks PlayState input. The slow motion
	/// itself starts 0.8 s later through the Invoke.
	/// </summary>
	private IEnumerator EnableParticleForCarEnabling(float delaytime, eGAME_CONTROLLER controllerState)
	{
		
		yield return new WaitForSeconds(delaytime);

		mGameContoller = controllerState;
		_bChangingContoller = false;
        GoatShadow = GameObject.Find("Goat_Shadow");
        if (GoatShadow)
        {
            GoatShadow.SetActive(false);
        }

		mGameState = eGAME_STATE.CameraChangeState;
		if(mGameContoller == eGAME_CONTROLLER.Car)
		{
			CharacterController.Instance.transform.parent = mg_Car.transform;

			mg_Car.GetComponent<ObjectRotationScript>().RotateCarForAnimation();
		}
		else if(mGameContoller == eGAME_CONTROLLER.Bike)
		{
			CharacterController.Instance.transform.parent = mg_Bike.transform;
			
			mg_Bike.GetComponent<ObjectRotationScript>().RotateCarForAnimation();
		}

		CarUserControl.Instance.SetRigidBodyForCar(false);
		CharacterController.Instance.EnableCarDrivingAnimation();

		Invoke ("InvokeCarEnablingAnimationAfterDelay", 0.8f);

	}

	/// <summary>
	/// Starts the slow-motion ease and applies the camera preset for the new controller, so car
	/// distances take effect only after mounting.
	/// </summary>
	private void InvokeCarEnablingAnimationAfterDelay()
	{
		RotateCameraOnCarSelect();
		ChangeCamera();
	}
	#endregion
}

/*
 * Runs the level-complete screen each time it is enabled. It counts the showings in PlayerPrefs,
 * works out the score and time bonus, moves task progress on and animates the panel in. Before any
 * rating is given, a rating popup slides in on some showings. After rating, a native dialog offers
 * one of two unlocks picked at random. Update sends taps to the rating buttons while the popup is
 * up, and to InputHandler's panel buttons otherwise.
 */
using UnityEngine;
using System;

public class LevelCompleteHandler : MonoBehaviour
{
	[SerializeField]
	private GameObject lc_BG;
	[SerializeField]
	private GameObject lc_Next;
	[SerializeField]
	private GameObject lc_Home;
	[SerializeField]
	private GameObject lc_Share;
	[SerializeField]
	private GameObject lc_MoreGame;
	[SerializeField]
	private GameObject lc_Star_01;
	[SerializeField]
	private GameObject lc_Star_02;
	[SerializeField]
	private GameObject lc_Star_03;
	[SerializeField]
	private GameObject lc_ScoreDisplay;
	[SerializeField]
	private GameObject lc_TotalScoreDisplay;
	[SerializeField]
	private GameObject lc_TimeBonusDisplay;


	private int totalPointsScored;

	private int currentScore;

	public bool showrating;

	[SerializeField]
	private GameObject RateMe_Popup;
	[SerializeField]
	private GameObject RateMe_yes;
	[SerializeField]
	private GameObject RateMe_No;
	[SerializeField]
	private GameObject RateMe_Faded;


	private float f_delay;


	void OnEnable ()
	{	
		
		// Rating_Counter is set to 1 on the first showing and goes up by one on each later
		// showing. SetToNextTask therefore sees 1, 2, 3 and so on across completions.
		if (!PlayerPrefs.HasKey("Rating_Counter")) {
			PlayerPrefs.SetInt("Rating_Counter",1);
		}
		else{
			PlayerPrefs.SetInt("Rating_Counter",PlayerPrefs.GetInt("Rating_Counter")+1);
		}


		// DefaultSetting calls SetToNextTask, which reads the counter, so the increment above has
		// to happen first.
		DefaultSetting ();
		EntryAniamtion ();

		}

	void Start(){
		f_delay = 2.0f;
	}

	/// <summary>
	/// Chooses the prompt for this completion and moves task progress on. While RateUsDone is 0,
	/// which GetInt also returns for a missing key, the popup shows only at counts 2, 5 and 9, so a
	/// count of 3 gives no prompt. Once rated, every count except 1 opens an unlock dialog.
	/// </summary>
	void SetToNextTask(){

		if (PlayerPrefs.GetInt ("RateUsDone") == 0) {
			if(PlayerPrefs.GetInt("Rating_Counter") == 2 || PlayerPrefs.GetInt("Rating_Counter") == 5	 || PlayerPrefs.GetInt("Rating_Counter") == 9){
			
				// Setting this flag makes Update send clicks only to the popup's two buttons until
				// HideRating clears it.
				showrating = true;
				iTween.FadeTo (RateMe_Faded, iTween.Hash ("a", 0.6f, "time", 0.5f, "delay", 0));
				iTween.MoveTo (RateMe_Popup, iTween.Hash ("position", new Vector3 (0.25f, 0.28f, 101), "time", 0.35f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack));
				iTween.MoveTo (RateMe_yes, iTween.Hash ("position", new Vector3 (0.4f, 0.31f, 102), "time", 0.35f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack));
				iTween.MoveTo (RateMe_No, iTween.Hash ("position", new Vector3 (0.66f, 0.61f, 102), "time", 0.35f, "delay", 10f, "easetype", iTween.EaseType.easeOutBack));
			}
		} else if (PlayerPrefs.GetInt("Rating_Counter") != 1) {
			// The int overload returns 0 or 1, so each offer has an even chance.
			int randNo = UnityEngine.Random.Range(0,2);
			if(randNo == 0)
			{
				MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Goats", "Do you want to Unlock All Goats?");
				// The player's answer comes back later through OnDialogClose, not in this method.
				dialog.OnComplete += OnDialogClose;
			}
			else 
			{
				MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Levels", "Do you want to Unlock All Levels?");
				dialog.OnComplete += OnDialogClose1;
			}
		}

		// This check runs before the increment below. If taskIndex is 2 it becomes 3 now, and the
		// flag is set on the next completion.
		if (PlayerPrefs.GetInt ("taskIndex") == 3 && PlayerPrefs.GetInt("IsRandomTask") == 0) {
			PlayerPrefs.SetInt("IsRandomTask",1);
		}

		// Holds taskIndex at 3 or less.
		if (PlayerPrefs.GetInt ("taskIndex") < 3) {
			PlayerPrefs.SetInt ("taskIndex",PlayerPrefs.GetInt("taskIndex")+1);
		}


		}

	/// <summary>
	/// YES starts a purchase of the SKU at index 2 of the in-app list. NO only logs, and any other
	/// result does nothing.
	/// </summary>
	void OnDialogClose(MNDialogResult result) {
		switch(result) {
		case MNDialogResult.YES:
			//Show Store for "Unlock All Goats" IAP
			
			GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [2]);

			Debug.Log("Yes button pressed");
			break;
		case MNDialogResult.NO:
			Debug.Log("No button pressed");
			break;
		}
	}

	/// <summary>
	/// Same as OnDialogClose, except that YES buys the SKU at index 1.
	/// </summary>
	void OnDialogClose1(MNDialogResult result) {
		switch(result) {
		case MNDialogResult.YES:
			//Unlock All Levels IAP
			GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [1]);
			
			Debug.Log("Yes button pressed");
			break;
		case MNDialogResult.NO:
			Debug.Log("No button pressed");
			break;
		}
	}

	/// <summary>
	/// Undoes the popup entry by fading the backdrop to alpha 0 and moving the popup and both
	/// buttons to y -1.5. GUITexture positions are in viewport space, so that places them off
	/// screen.
	/// </summary>
	void HideRating(){

		showrating = false;
		iTween.FadeTo (RateMe_Faded, iTween.Hash ("a",0f, "time", 0.5f, "delay", 0));
		iTween.MoveTo (RateMe_Popup, iTween.Hash ("position", new Vector3 (0.25f, -1.5f, 101), "time", 0.35f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo (RateMe_yes, iTween.Hash ("position", new Vector3 (0.4f, -1.5f, 102), "time", 0.35f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo (RateMe_No, iTween.Hash ("position", new Vector3 (0.66f, -1.5f,102), "time", 0.35f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack));
	}

	void DefaultSetting ()
	{
	

		currentScore = PlayerPrefs.GetInt (GlobalVariables.g_sCurrentScore);

		Debug.Log ("111TotalScore >>" + totalPointsScored);

		SetToNextTask ();

		lc_ScoreDisplay.GetComponent<GUIText> ().text = currentScore.ToString ();
		
		// The time bonus is the timer times 50, rounded for display, so a timer of 12.4 shows
		// "620".
		lc_TimeBonusDisplay.GetComponent<GUIText> ().text = (GameplayManager.Instance.levelCompleteTimer * 50).ToString ("0");

		// Adds the float bonus to the score and rounds to the nearest integer, so 620 plus 300
		// gives 920.
		totalPointsScored = Convert.ToInt16 (GameplayManager.Instance.levelCompleteTimer * 50 + currentScore);
		
		lc_TotalScoreDisplay.GetComponent<GUIText> ().text = totalPointsScored.ToString ();
		
		
		// Adding the total and then taking away currentScore leaves only the bonus. With 920 minus
		// 300, the stored running total grows by 620.
		int insertPointsScored = PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored) + totalPointsScored - currentScore;
		PlayerPrefs.SetInt (GlobalVariables.g_sTotalPointsScored, insertPointsScored);
			}

	void Update ()
	{

		// Escape, which is the Android back key, works as Home during the win state.
		if (GameplayManager.Instance.mGameState == eGAME_STATE.GameWinState) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				GameplayManager.Instance._sButtonClickTag = "GamePlayHome";
				GameplayManager.Instance.ButtonClickAnimationComplete ();
			}
		}

		// The return stops InputHandler while the popup is up, so panel buttons under it don't
		// react.
		if (showrating == true) {
			if(Input.GetMouseButtonDown(0)){
				if((RateMe_yes.GetComponent<GUITexture>()).GetScreenRect().Contains(Input.mousePosition))
				{
					OnButtonClick(RateMe_yes);
					HideRating();
					// This flag stops later popups and moves SetToNextTask onto the unlock-dialog
					// branch.
					PlayerPrefs.SetInt ("RateUsDone", 1);

					Application.OpenURL("https://play.google.com/store/apps/details?id=com.mtsgames.goatsimulatorfree&hl=en");

				}
				if((RateMe_No.GetComponent<GUITexture>()).GetScreenRect().Contains(Input.mousePosition))
				{
					OnButtonClick(RateMe_No);
					HideRating();
				}
			}
			return;
		}

		if (Input.GetMouseButtonDown(0)) {
			InputHandler(Input.mousePosition);
		}
	}

	/// <summary>
	/// Each button rect is tested on its own, so a point inside two rects fires both. Next sends
	/// the "RetryButton" tag to GameplayManager.
	/// </summary>
	private void InputHandler (Vector2 position)
	{
				
				if ((lc_Next.GetComponent<GUITexture>()).GetScreenRect ().Contains (position)) {
						OnButtonClick (lc_Next);
						GameplayManager.Instance._sButtonClickTag = "RetryButton";
						GameplayManager.Instance.ButtonClickAnimationComplete ();
			
				}
		
				if ((lc_Home.GetComponent<GUITexture>()).GetScreenRect ().Contains (position)) {
						OnButtonClick (lc_Home);
						GameplayManager.Instance._sButtonClickTag = "GamePlayHome";
						GameplayManager.Instance.ButtonClickAnimationComplete ();
				}
		
				if ((lc_MoreGame.GetComponent<GUITexture>()).GetScreenRect ().Contains (position)) {
						OnButtonClick (lc_MoreGame);
						Debug.Log ("lc_MoreGame");
						GameConfigs2015.moreGames ();
				}
		
				if ((lc_Share.GetComponent<GUITexture>()).GetScreenRect ().Contains (position)) {
			OnButtonClick (lc_Share);
						Debug.Log ("lc_Share");
						GameConfigs2015.share ();
				}

		}

	/// <summary>
	/// Adds ButtonScalingAnimation on a button's first click and then plays it on every click.
	/// </summary>
	private void OnButtonClick (GameObject btnClick)
	{
		
		if (!btnClick.GetComponent<ButtonScalingAnimation> ()) {
						btnClick.AddComponent<ButtonScalingAnimation> ();
		
		}
		
		btnClick.GetComponent<ButtonScalingAnimation> ().OnButtonClick ();
	}
	/// <summary>
	/// Staggers the entry tweens by adding to f_delay. BG starts at 0.1 s, the stars at 0.3, 0.5
	/// and 0.7, the scores at 1.0, 1.2 and 1.4, Next at 1.7, Home at 1.9, Share at 2.1 and MoreGame
	/// at 2.3. g_bIsAnimationAvaliable stays true until about 2.65 s.
	/// </summary>
	private void EntryAniamtion()
	{
		GlobalVariables.g_bIsAnimationAvaliable = true;
		f_delay = 0.1f;
		iTween.FadeTo(lc_BG,iTween.Hash("a",1,"time",0.3f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		
		f_delay += 0.2f;	
		iTween.FadeTo(lc_Star_01,iTween.Hash("a",1,"time",0.2f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(lc_Star_01,iTween.Hash("scale",Vector3.zero,"time",0.1f,"delay",f_delay,"easetype",iTween.EaseType.easeInBack));
		
		f_delay += 0.2f;
		iTween.FadeTo(lc_Star_02,iTween.Hash("a",1,"time",0.2f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(lc_Star_02,iTween.Hash("scale",Vector3.zero,"time",0.1f,"delay",f_delay,"easetype",iTween.EaseType.easeInBack));
		
		f_delay += 0.2f;
		iTween.FadeTo(lc_Star_03,iTween.Hash("a",1,"time",0.2f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(lc_Star_03,iTween.Hash("scale",Vector3.zero,"time",0.1f,"delay",f_delay,"easetype",iTween.EaseType.easeInBack));
		
		f_delay += 0.3f;
		iTween.MoveTo(lc_ScoreDisplay,iTween.Hash("position",new Vector3(0.48f,0.57f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay += 0.2f;
		iTween.MoveTo(lc_TimeBonusDisplay,iTween.Hash("position",new Vector3(0.48f,0.515f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay += 0.2f;
		iTween.MoveTo(lc_TotalScoreDisplay,iTween.Hash("position",new Vector3(0.48f,0.46f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay += 0.3f;
		iTween.MoveTo(lc_Next,iTween.Hash("position",new Vector3(0.41f,0.215f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay += 0.2f;
		iTween.MoveTo(lc_Home,iTween.Hash("position",new Vector3(0.19f,0.08f,5f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay += 0.2f;
		iTween.MoveTo(lc_Share,iTween.Hash("position",new Vector3(0.415f,0.08f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay += 0.2f;
		// Only this last tween has the oncomplete callback. iTween calls EntryAniamtionComplete on
		// this gameObject, which clears the animation flag.
		iTween.MoveTo(lc_MoreGame,iTween.Hash("position",new Vector3(0.645f,0.08f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack,"oncomplete","EntryAniamtionComplete","oncompletetarget",gameObject));
	}
	private void EntryAniamtionComplete()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;	
	}
}

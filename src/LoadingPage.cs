/*
 * Keeps a single loading screen alive across scene loads. Start waits one of three random delays,
 * then loads g_sSceneToBeLoaded. Update eases progress toward 1, and OnGUI draws it and turns it
 * into a percentage. Above 99, CloseLoadingPage hands off to that scene and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LoadingPage : MonoBehaviour {

	private static LoadingPage _instance;
	
	public Texture2D[] LoadingBar;
	public GUIStyle fontStyle;
	public GameObject	dLight;	
	private float progress;
	private float endProgress;
	
	private bool isProgressBar;
	
	private int proStatus;
	
	private float[] waitTime = new float[3]{0.25f,0.95f,1.3f};
	
	public static LoadingPage Instance{
		get{
			if(_instance == null)
				_instance = GameObject.FindObjectOfType<LoadingPage>();
			return _instance;
		}
	}	

	public void Awake ()
	{

		// Later copies destroy themselves, so only the first one survives scene changes.
		if (_instance != null && _instance != this) {
			Destroy(this.gameObject);
			return;
		}
		
		DontDestroyOnLoad(this.gameObject);
		_instance = this;
	}

	void Start () {	
		GameManager.Instance.isLoadingPageEnable = true;
		proStatus = 0;
		endProgress = 1;
		// The int overload excludes the upper bound, so this is always a valid waitTime index.
		StartCoroutine(ProgressBarHandler (UnityEngine.Random.Range (0, waitTime.Length)));
	}

	void ChangeScene ()
	{
	Application.LoadLevel (GlobalVariables.g_sSceneToBeLoaded);
	}

	IEnumerator ProgressBarHandler (int rNumber)
	{
		isProgressBar = true;
		yield return new WaitForSeconds(waitTime[rNumber]);
		isProgressBar = false;
		ChangeScene();
		
		
		// Progress stops while LoadLevel is called and starts again a frame later.
		yield return new WaitForSeconds(0f);
		isProgressBar = true;
	}
	
	void Update () {

		if(!isProgressBar)
			return;
		
		// Each frame closes about deltaTime × 0.8 of the remaining gap, roughly 1.3% at 60 fps.
		// Progress only nears 1, so the end depends on proStatus passing 99.
		progress = Mathf.Lerp(progress,endProgress,Time.deltaTime * 0.8f);
		
		if(proStatus > 99)
			CloseLoadingPage();
	}
	
	
	void OnGUI (){
	
		if(LoadingBar[0] == null)
			return;
		
		ScaleController.setGUIScale();
		
		// loading sprite
		GUI.DrawTexture(new Rect(925,720,327,62),LoadingBar[0]);

		// loading bar
		GUI.BeginGroup(new Rect(933,729,309 * progress,37));
		
				// The texture is drawn at full width, and the group's width of 309 × progress
				// clips it. At a progress of 0.5, about 154 px show.
				GUI.DrawTexture(new Rect(0,0,309,37),LoadingBar[1]);
		
		GUI.EndGroup();
		
		
		// Rounds to the nearest integer, so a progress of 0.996 gives 100, which triggers the
		// close in Update.
		proStatus = Convert.ToInt16(progress * 100);
		
		GUI.Label(new Rect(1045,698,100,100),proStatus.ToString("0")+"%",fontStyle);
			
	}
	
	/// <summary>
	/// A scene name not listed here only clears isLoadingPageEnable.
	/// </summary>
	void RequestToLoad (string _level)
	{
	switch (_level) {
		case "GoatSelectionScene":
			GoatMenuHandler.Instance.GoatMenuScene ();		
			break;
		case "Village_Theme":
		case "Village_ThemeFreeMode":case "City_Theme":
	GameplayManager.Instance.SetToInGamePage ();


			break;	


		}
	GameManager.Instance.isLoadingPageEnable = false;
	}
	
	void CloseLoadingPage(){
		RequestToLoad(GlobalVariables.g_sSceneToBeLoaded);
		Destroy(this.gameObject);
	}

	public void DisableDirectionLight ()
	{
		dLight.GetComponent<Light>().enabled = false;
	}
	
	
	
}

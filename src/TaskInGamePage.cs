using UnityEngine;

public class TaskInGamePage : MonoBehaviour {

	private static TaskInGamePage _instance = null;

	public static TaskInGamePage Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (TaskInGamePage)FindObjectOfType(typeof(TaskInGamePage));
			}
			return _instance;
		}
	}

	// The panel's arrow button.
	public GUITexture g_Btn_Arrow;

	void Update()
	{
		// Tutorial step 4 points at the arrow; a touch on it moves the tutorial to step 5.
		if (GameManager.Instance.tCount == 4 && Input.GetMouseButtonDown(0))
		{
			if (g_Btn_Arrow.GetScreenRect().Contains(Input.mousePosition))
			{
				SoundHandler.Instance.PlayButtonClick();
				GameManager.Instance.tCount = 5;
				GameplayManager.Instance.SetToAnimation(GameManager.Instance.tCount);
			}
		}
	}
}

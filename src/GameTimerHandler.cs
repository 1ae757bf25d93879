using UnityEngine;

public class GameTimerHandler : MonoBehaviour {

	private static GameTimerHandler _instance = null;

	public static GameTimerHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (GameTimerHandler)FindObjectOfType(typeof(GameTimerHandler));
			}
			return _instance;
		}
	}

	// The level's time in seconds.
	public float levelTime = 120.0f;

	private bool isCountDown;

	public void StartCountDown()
	{
		isCountDown = true;
	}

	/// <summary>
	/// Counts down only in PlayState. The seconds left are the level-complete time bonus; at 0 the game is over.
	/// </summary>
	void Update()
	{
		if (!isCountDown || GameplayManager.Instance.mGameState != eGAME_STATE.PlayState)
		{
			return;
		}
		levelTime -= Time.deltaTime;
		if (levelTime <= 0)
		{
			levelTime = 0;
			isCountDown = false;
			GameplayManager.Instance.mGameState = eGAME_STATE.GameOverState;
			GameplayManager.Instance.OnTimeUp();
		}
		GameplayManager.Instance.levelCompleteTimer = levelTime;
		GetComponent<GUIText>().text = levelTime.ToString("0");
	}
}

using UnityEngine;

public class TaskPopUpHandler : MonoBehaviour {

	/// <summary>
	/// A touch on the task popup closes it and starts play. A level whose tutorial is already done counts
	/// down from here; otherwise tutorial step 7 starts the countdown.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			gameObject.SetActive(false);
			GameplayManager.Instance.InGameUIEnable();
			if (GameplayManager.Instance.IsTutorialComplete())
			{
				GameTimerHandler.Instance.StartCountDown();
			}
		}
	}
}

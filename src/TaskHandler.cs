using UnityEngine;

public class TaskHandler : MonoBehaviour {

	private static TaskHandler _instance = null;

	public static TaskHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (TaskHandler)FindObjectOfType(typeof(TaskHandler));
			}
			return _instance;
		}
	}

	// The four task slots: "0" open, "1" done.
	public string[] TASK = new string[4]{"0","0","0","0"};

	// Hits counted toward each slot.
	public int mtFrist;
	public int mtSecond;
	public int mtThird;
	public int mtFourth;

	// Targets of each slot, one per task set.
	public int[] mFrist = new int[4]{1,2,3,4};
	public int[] mSecond = new int[4]{2,3,4,5};
	public int[] mThird = new int[4]{1,2,3,4};
	public int[] mFourth = new int[4]{2,3,4,5};

	public int currentTaskIndex;

	/// <summary>
	/// Opens all four slots and picks the task set: the stored taskIndex, or a random one once IsRandomTask is 1.
	/// </summary>
	public void resetTask()
	{
		for (int i = 0; i < TASK.Length; i++)
		{
			TASK[i] = "0";
		}
		mtFrist = 0;
		mtSecond = 0;
		mtThird = 0;
		mtFourth = 0;

		if (PlayerPrefs.GetInt("IsRandomTask") == 1)
		{
			currentTaskIndex = Random.Range(0, 4);
		}
		else
		{
			currentTaskIndex = PlayerPrefs.GetInt("taskIndex");
		}
	}
}

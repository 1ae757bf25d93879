using UnityEngine;

public class AchievementsHandler : MonoBehaviour {

	private static AchievementsHandler _instance = null;

	public static AchievementsHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (AchievementsHandler)FindObjectOfType(typeof(AchievementsHandler));
			}
			return _instance;
		}
	}

	// Targets of achievements 1 to 10: score, score, car entries, fruit shops, boxes, banana trees,
	// traffic lights, car hits, people and goats, sign boards.
	public int[] AchievementTargets = new int[10]{500, 2000, 3, 5, 10, 5, 5, 10, 10, 10};

	void Awake()
	{
		for (int i = 1; i <= AchievementTargets.Length; i++)
		{
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementTarget + i, AchievementTargets[i - 1]);
		}
	}
}

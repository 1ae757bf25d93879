using UnityEngine;

public class AchievementAnimationScript : MonoBehaviour {

	private static AchievementAnimationScript _instance = null;

	public static AchievementAnimationScript Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (AchievementAnimationScript)FindObjectOfType(typeof(AchievementAnimationScript));
			}
			return _instance;
		}
	}

	// One picture an achievement, 1 to 10.
	public Texture[] AchievementTextures;

	// GameplayManager hides this banner in its Start; the instance is kept from here.
	void Awake()
	{
		_instance = this;
	}

	public void StartAnimationForAchievements(int achievementNo)
	{
		gameObject.SetActive(true);
		GetComponent<GUITexture>().texture = AchievementTextures[achievementNo - 1];
		Debug.Log("Achievement Unlocked " + achievementNo);
		Invoke("HideAchievement", 2.0f);
	}

	void HideAchievement()
	{
		gameObject.SetActive(false);
	}
}

using UnityEngine;

public class GameManager : MonoBehaviour {

	private static GameManager _instance = null;

	/// <summary>
	/// One object for the whole run: found, or made and kept across scene loads.
	/// </summary>
	public static GameManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (GameManager)FindObjectOfType(typeof(GameManager));
				if (_instance == null)
				{
					GameObject go = new GameObject("GameManager");
					_instance = go.AddComponent<GameManager>();
					DontDestroyOnLoad(go);
				}
			}
			return _instance;
		}
	}

	public bool isLoadingPageEnable;

	// The tutorial step, 1 to 7.
	public int tCount = 1;
}

using UnityEngine;

public class OBMENOInApps : MonoBehaviour {

	private static OBMENOInApps _instance = null;

	public static OBMENOInApps Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (OBMENOInApps)FindObjectOfType(typeof(OBMENOInApps));
			}
			return _instance;
		}
	}

	// The store's product ids: [1] unlocks all levels, [2] all goats.
	public string[] allSkus = new string[3]{"remove_ads", "unlock_all_levels", "unlock_all_goats"};
}

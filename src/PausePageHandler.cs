using UnityEngine;

public class PausePageHandler : MonoBehaviour {

	private Vector3 mPosition;

	/// <summary>
	/// Moves the page and its buttons out, then hides it and puts the game back in play.
	/// </summary>
	public void AnimateButtonAndDisable()
	{
		mPosition = transform.localPosition;
		iTween.MoveBy(gameObject, iTween.Hash("y", -1.0f, "time", 0.3f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "DisablePage"));
	}

	void DisablePage()
	{
		transform.localPosition = mPosition;
		gameObject.SetActive(false);
		GameplayManager.Instance.mGameState = eGAME_STATE.PlayState;
	}
}

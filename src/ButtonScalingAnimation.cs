using UnityEngine;

public class ButtonScalingAnimation : MonoBehaviour {

	private Vector3 mScale;
	private GameObject mTarget;

	public void OnButtonClick()
	{
		OnButtonClick(null);
	}

	/// <summary>
	/// Shrinks the button a little and restores it 0.2 s later; then the target hears ButtonClickAnimationComplete.
	/// </summary>
	public void OnButtonClick(GameObject target)
	{
		mTarget = target;
		mScale = transform.localScale;
		transform.localScale = mScale * 0.9f;
		Invoke("RestoreScale", 0.2f);
	}

	void RestoreScale()
	{
		transform.localScale = mScale;
		if (mTarget)
		{
			mTarget.SendMessage("ButtonClickAnimationComplete");
		}
	}
}

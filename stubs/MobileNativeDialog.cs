// Stand-in for the phone's native yes/no popup: it prints its title and message and becomes the open dialog,
// which the host answers.
using System;
using UnityEngine;

public enum MNDialogResult { YES, NO }

public class MobileNativeDialog
{
	public static MobileNativeDialog open;

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog (string title, string message)
	{
		Debug.Log ("Dialog: " + title + " - " + message);
		open = this;
	}

	/// <summary>The host's answer to the open dialog.</summary>
	public static void Answer (MNDialogResult result)
	{
		MobileNativeDialog dialog = open;
		open = null;
		if (dialog != null && dialog.OnComplete != null)
			dialog.OnComplete (result);
	}
}

// The start: does Unity's part for the game's scripts. It builds the scenes (Scenes), runs the frames at 60 a
// second and feeds the touches and keys that commands from standard input ask for, one a line.
// dotnet run --project example -- [goat 1-5] [village|city] [task|free]
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		int goat = args.Length > 0 ? int.Parse (args [0]) : 1;
		eGAME_THEME theme = args.Length > 1 && args [1] == "city" ? eGAME_THEME.CITY : eGAME_THEME.VILLAGE;
		eGAMEPLAY_MODE mode = args.Length > 2 && args [2] == "free" ? eGAMEPLAY_MODE.INFINTE : eGAMEPLAY_MODE.TASK;
		Scenes.Start (goat, theme, mode);
		UnityHost.Step (1 / 60f);
		string line;
		while ((line = Console.ReadLine ()) != null)
			if (line.Trim ().Length > 0) {
				Console.WriteLine ("> " + line.Trim ());
				Run (line.Trim ());
			}
	}

	/// <summary>wait S, tap NAME, tap X Y, key escape, hit TYPE, move X Y Z, dialog yes|no, screen.</summary>
	public static void Run (string line)
	{
		string[] words = line.Split (' ');
		string rest = line.Substring (words [0].Length).Trim ();
		switch (words [0]) {
		case "wait":
			for (int i = (int)Math.Round (Number (words [1]) * 60); i > 0; i--)
				UnityHost.Step (1 / 60f);
			break;
		case "tap":
			GameObject button = GameObject.Find (rest);
			GUITexture texture = button ? button.GetComponent<GUITexture> () : null;
			if (words.Length == 3 && !button)
				UnityHost.PressTouch (new Vector2 (Number (words [1]), Number (words [2])));
			else if (texture) {
				Rect r = texture.GetScreenRect ();
				UnityHost.PressTouch (new Vector2 (r.x + r.width / 2, r.y + r.height / 2));
			} else {
				Console.WriteLine ("no active button named " + rest);
				return;
			}
			UnityHost.Step (1 / 60f);
			break;
		case "key":
			UnityHost.PressKey (KeyCode.Escape);
			UnityHost.Step (1 / 60f);
			break;
		case "hit":
			Vector3 at = CharacterController.Instance.transform.position;
			if (rest == "car" || rest == "human")
				GameplayManager.Instance.ScoringForCarAndHumanHit (rest == "car");
			else if (rest == "goat")
				GameplayManager.Instance.ScoringForGoatCollsion ();
			else
				GameplayManager.Instance.onObjectCollided ((eOBJECT_TYPE)Enum.Parse (typeof(eOBJECT_TYPE), rest), at);
			break;
		case "move":
			CharacterController.Instance.transform.position = new Vector3 (Number (words [1]), Number (words [2]), Number (words [3]));
			break;
		case "dialog":
			MobileNativeDialog.Answer (rest == "yes" ? MNDialogResult.YES : MNDialogResult.NO);
			break;
		case "screen":
			Console.WriteLine ("scene " + Application.loadedLevelName);
			foreach (GameObject go in UnityHost.Objects) {
				GUITexture picture = go.GetComponent<GUITexture> ();
				GUIText text = go.GetComponent<GUIText> ();
				if (go.activeInHierarchy && (picture && picture.enabled || text))
					Console.WriteLine ("  " + go.name + (text ? " \"" + text.text + "\"" : ""));
			}
			break;
		default:
			Console.WriteLine ("unknown command: " + words [0]);
			break;
		}
	}

	static float Number (string word)
	{
		return float.Parse (word, CultureInfo.InvariantCulture);
	}
}

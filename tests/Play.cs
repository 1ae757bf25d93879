using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Runs the example as the tests' host: a fresh engine from its layouts, then its commands.</summary>
static class Play
{
	static StringWriter output;

	/// <summary>What the game printed since the start.</summary>
	public static string Log { get { return output.ToString (); } }

	/// <summary>How often the game printed that.</summary>
	public static int Count (string part)
	{
		return Log.Split (part).Length - 1;
	}

	public static void Start (eGAMEPLAY_MODE mode = eGAMEPLAY_MODE.TASK, eGAME_THEME theme = eGAME_THEME.VILLAGE, int goat = 1)
	{
		Console.SetOut (output = new StringWriter ());
		Scenes.Start (goat, theme, mode);
		UnityHost.Step (1 / 60f);
	}

	/// <summary>Into play: the loading page gone, the task popup tapped away, the tutorial done unless asked.</summary>
	public static void Level (eGAMEPLAY_MODE mode = eGAMEPLAY_MODE.TASK, bool tutorialDone = true)
	{
		Start (mode);
		if (tutorialDone)
			PlayerPrefs.SetInt ("tutorialIndex", 1);
		Run ("wait 9");
		if (mode == eGAMEPLAY_MODE.TASK)
			Run ("tap 640 400", "wait 0.1");
	}

	public static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Program.Run (line);
	}

	/// <summary>Every object of that name, active or not.</summary>
	public static GameObject[] All (string name)
	{
		return Array.FindAll (UnityHost.Objects, go => go.name == name);
	}

	public static GameObject Obj (string name)
	{
		return Array.FindLast (UnityHost.Objects, go => go.name == name);
	}

	public static GameplayManager Game { get { return GameplayManager.Instance; } }
}

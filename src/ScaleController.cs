using UnityEngine;

public class ScaleController {

	// The GUI is laid out for a 1280 x 800 screen and scaled to the real one.
	public static void setGUIScale()
	{
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 1280.0f, Screen.height / 800.0f, 1.0f));
	}
}

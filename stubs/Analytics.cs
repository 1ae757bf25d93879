// Stand-in for the analytics service: it prints each event hit.
using UnityEngine;

public class Analytics : MonoBehaviour
{
	public static Analytics gua;

	void Awake ()
	{
		gua = this;
	}

	public void sendEventHit (string category, string action, string label)
	{
		Debug.Log ("Analytics: " + category + " " + action + " " + label);
	}
}

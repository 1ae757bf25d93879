// Stand-in for the iTween tween library: a component on the target that moves, scales or fades one value over
// the frames (linear), honouring time and delay, then sends oncomplete to oncompletetarget with oncompleteparams.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInBack }

	enum Kind { Move, MoveBy, Scale, Fade }

	Kind kind;
	Hashtable args;
	float elapsed;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Move, args);
	}

	public static void MoveBy (GameObject target, Hashtable args)
	{
		Launch (target, Kind.MoveBy, args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Scale, args);
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Fade, args);
	}

	static void Launch (GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	float Number (string key, float value)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : value;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Number ("delay", 0), time = Number ("time", 1);
		if (elapsed < delay)
			return;
		if (!running) {
			running = true;
			from = Value ();
			to = kind == Kind.Move ? (Vector3)args ["position"] : kind == Kind.Scale ? (Vector3)args ["scale"] : kind == Kind.Fade ? new Vector3 (Number ("a", 0), 0, 0)
				: from + new Vector3 (Number ("x", 0), Number ("y", 0), Number ("z", 0));
		}
		float t = time <= 0 ? 1 : Math.Min (1, (elapsed - delay) / time);
		Apply (from + (to - from) * t);
		if (t < 1)
			return;
		Destroy (this);
		enabled = false;
		if (args.ContainsKey ("oncomplete")) {
			GameObject target = args.ContainsKey ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : gameObject;
			target.SendMessage ((string)args ["oncomplete"], args ["oncompleteparams"]);
		}
	}

	Vector3 Value ()
	{
		if (kind == Kind.Scale)
			return transform.localScale;
		if (kind != Kind.Fade)
			return transform.position;
		GUITexture texture = GetComponent<GUITexture> ();
		GUIText text = GetComponent<GUIText> ();
		TextMesh mesh = GetComponent<TextMesh> ();
		return new Vector3 (texture ? texture.color.a : text ? text.color.a : mesh ? mesh.color.a : 0, 0, 0);
	}

	void Apply (Vector3 value)
	{
		if (kind == Kind.Scale)
			transform.localScale = value;
		else if (kind != Kind.Fade)
			transform.position = value;
		else {
			GUITexture texture = GetComponent<GUITexture> ();
			GUIText text = GetComponent<GUIText> ();
			TextMesh mesh = GetComponent<TextMesh> ();
			if (texture)
				texture.color.a = value.x;
			if (text)
				text.color.a = value.x;
			if (mesh)
				mesh.color.a = value.x;
		}
	}
}

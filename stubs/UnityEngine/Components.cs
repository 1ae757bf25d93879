// Stand-in for Unity's engine (UnityEngine): the built-in components and assets the game uses. Only the members
// that are called; nothing is drawn, played or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	/// <summary>A blank placeholder picture.</summary>
	public class Texture2D : Texture
	{
	}

	/// <summary>A blank placeholder sound.</summary>
	public class AudioClip : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>As Unity's: localScale times the screen, centred on position times the screen, grown by
		/// pixelInset; origin bottom left.</summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect (p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = new Color (1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color (1, 1, 1);
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> ints = new Dictionary<string, int> ();
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		internal override void Fresh ()
		{
			base.Fresh ();
			ints = new Dictionary<string, int> (ints);
			bools = new Dictionary<string, bool> (bools);
		}

		public void SetInteger (string name, int value)
		{
			ints [name] = value;
		}

		public int GetInteger (string name)
		{
			return ints.TryGetValue (name, out int v) ? v : 0;
		}

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			return bools.TryGetValue (name, out bool v) && v;
		}
	}

	public class Animation : Behaviour
	{
	}

	public class Renderer : Behaviour
	{
	}

	public class Light : Behaviour
	{
	}

	public class Collider : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main { get { return FindObjectOfType<Camera> (); } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
		}
	}
}

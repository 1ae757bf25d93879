// Stand-in for Unity's engine (UnityEngine): its object model. Only the members that the game, the example and
// the tests call, with Unity's meanings: Unity's null, Instantiate, deferred Destroy, the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool IsNull (Object o)
		{
			return o is null || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public static Object Instantiate (Object original)
		{
			return UnityHost.Clone (original);
		}

		public static void Destroy (Object obj)
		{
			UnityHost.destroyQueue.Add (obj);
		}

		public static void DestroyObject (Object obj)
		{
			Destroy (obj);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			// Any object is marked kept here, root or not, unlike Unity, which keeps only root
			// objects and warns otherwise.
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof(T));
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in UnityHost.scene)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c))
							return c;
			return null;
		}

		internal Object Copy ()
		{
			return (Object)MemberwiseClone ();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true, kept;
		Transform _transform;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			UnityHost.scene.Add (this);
			Attach (new Transform ());
		}

		public Transform transform { get { return _transform; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (_transform.parent is null || _transform.parent.gameObject.activeInHierarchy); }
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (c is Transform t)
				_transform = t;
			if (c is MonoBehaviour b && UnityHost.building == 0 && activeInHierarchy)
				UnityHost.Wake (b);
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was && !value)
				UnityHost.Stop (this);
			else if (!was && activeInHierarchy && UnityHost.building == 0)
				UnityHost.Wake (this);
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in UnityHost.scene)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public Component[] GetComponents (Type type)
		{
			return components.FindAll (type.IsInstanceOfType).ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Attach (c);
			return c;
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour b)
					UnityHost.Call (b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual void Fresh ()
		{
			destroyed = false;
		}
	}

	public sealed class Transform : Component
	{
		internal Transform _parent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Vector3 position {
			// World position is the parent's plus localPosition, ignoring the parent's rotation
			// and scale, unlike Unity, which applies both.
			get { return _parent is null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent is null ? value : value - _parent.position; }
		}

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				if (!(_parent is null))
					_parent.children.Remove (this);
				_parent = value;
				if (!(value is null))
					value.children.Add (this);
				position = p;
			}
		}

		float Yaw {
			get { return localEulerAngles.y + (_parent is null ? 0 : _parent.Yaw); }
		}

		public Vector3 forward {
			get {
				// Forward comes from the summed yaw alone and always lies flat, unlike Unity's,
				// which also tilts with pitch and roll.
				double yaw = Yaw * Math.PI / 180;
				return new Vector3 ((float)Math.Sin (yaw), 0, (float)Math.Cos (yaw));
			}
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			double flat = Math.Sqrt (d.x * d.x + d.z * d.z);
			localEulerAngles = new Vector3 ((float)(-Math.Atan2 (d.y, flat) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<KeyValuePair<string, double>> invokes = new List<KeyValuePair<string, double>> ();
		internal List<UnityHost.Routine> routines = new List<UnityHost.Routine> ();

		internal override void Fresh ()
		{
			base.Fresh ();
			awoken = started = false;
			invokes = new List<KeyValuePair<string, double>> ();
			routines = new List<UnityHost.Routine> ();
		}

		public void Invoke (string methodName, float time)
		{
			invokes.Add (new KeyValuePair<string, double> (methodName, UnityHost.time + time));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			UnityHost.Routine r = new UnityHost.Routine { it = routine };
			routines.Add (r);
			UnityHost.Advance (this, r);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}
}

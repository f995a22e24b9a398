// Stand-in for the Unity engine: objects, components, transforms and behaviours, as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies the object with its children, components and active flags into the loaded scene;
		/// Awake runs at once.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy (original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour> ())
				b.Call ("Awake");
			return copy;
		}

		static GameObject Copy (GameObject o, Transform parent)
		{
			var g = new GameObject (o.name) { tag = o.tag, active = o.active };
			g.transform.parent = parent;
			g.transform.localPosition = o.transform.localPosition;
			foreach (Component c in o.components.Skip (1)) {
				var k = (Component)c.MemberwiseClone ();
				k.gameObject = g;
				if (k is MonoBehaviour b)
					b.started = false;
				g.components.Add (k);
			}
			foreach (Transform t in o.transform.children)
				Copy (t.gameObject, g.transform);
			return g;
		}

		/// <summary>Removes the object and its children at the end of the frame, or after t scaled seconds.</summary>
		public static void Destroy (GameObject obj, float t = 0)
		{
			Engine.destroys.Add ((obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, destroyed;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>In hierarchy order, this object first.</summary>
		public T[] GetComponentsInChildren<T> ()
		{
			return transform.Walk ().SelectMany (t => t.gameObject.components.OfType<T> ()).ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			if (!Engine.building && c is MonoBehaviour b)
				b.Call ("Awake");
			return c;
		}

		/// <summary>The first active object of the loaded scene with that name.</summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>Calls the method, public or private, on every behaviour of the object that has it.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				received |= b.Call (methodName, value);
			if (!received)
				throw new MissingMethodException ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentsInChildren<T> ().FirstOrDefault ();
		}
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>Set once the object has been moved or turned by Translate or Rotate.</summary>
		public bool hasChanged;

		public Transform parent {
			get { return up; }
			set {
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
			}
		}

		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public void Translate (Vector3 translation)
		{
			localPosition = localPosition + translation;
			hasChanged = true;
		}

		public void Rotate (Vector3 eulers)
		{
			rotation.eulerAngles = rotation.eulerAngles + eulers;
			hasChanged = true;
		}

		internal IEnumerable<Transform> Walk ()
		{
			return new [] { this }.Concat (children.SelectMany (c => c.Walk ()));
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal bool Call (string method, object value = null)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			m?.Invoke (this, m.GetParameters ().Length == 0 ? null : new [] { value });
			return m != null;
		}

		/// <summary>Runs the routine up to its first yield now, then on from frame to frame.</summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, steps = routine };
			if (r.Step ())
				Engine.routines.Add (r);
			return r;
		}

		public void StopCoroutine (Coroutine routine)
		{
			Engine.routines.Remove ((Engine.Routine)routine);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			StartCoroutine (Repeat (methodName, time, repeatRate));
		}

		IEnumerator Repeat (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds (time);
			while (true) {
				Call (methodName);
				yield return new WaitForSeconds (repeatRate);
			}
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}
}

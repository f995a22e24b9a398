// Stand-in for the Unity engine: vectors, rotations, sprites and the built-in components that the game's scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left { get { return new Vector3 (-1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>A rotation kept as its Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion (); } }
	}

	/// <summary>A blank placeholder that has only its name.</summary>
	public class Sprite : Object
	{
		public Sprite (string name)
		{
			this.name = name;
		}
	}

	public class Camera : Behaviour
	{
		public float aspect;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main {
			get { return Engine.objects.Where (g => g.tag == "MainCamera" && g.activeInHierarchy).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}

	/// <summary>Plays silently: a looping source plays until stopped, any other for length real seconds.</summary>
	public class AudioSource : Behaviour
	{
		public bool loop;
		public float length = 0.5f;
		bool playing;
		float end;

		public bool isPlaying { get { return playing && (loop || Time.realtime < end); } }

		public void Play ()
		{
			playing = true;
			end = Time.realtime + length;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class SpriteRenderer : Behaviour
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class Collision2D
	{
		public GameObject gameObject { get; }
		public Transform transform { get { return gameObject.transform; } }

		public Collision2D (GameObject other)
		{
			gameObject = other;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine), which cannot be had here: values, the host-set
// statics (Time, Input, Screen), PlayerPrefs in memory, Resources as blank placeholders, and plain
// parts that only keep their state (physics, sound, lights, camera). Only what is called.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}
	}

	public class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	/// <summary>
	/// Set by the stand-in's frame call: deltaTime is the frame's length times timeScale.
	/// </summary>
	public class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		A,
		D
	}

	/// <summary>
	/// Set by the host: the device tilt and the keys held down.
	/// </summary>
	public class Input
	{
		public static Vector3 acceleration;
		public static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return heldKeys.Contains(key);
		}
	}

	public class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString(string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static int GetInt(string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}
	}

	/// <summary>
	/// The art is not here: every asset is a blank placeholder of the asked type, named by its path.
	/// </summary>
	public class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}

	public class Debug
	{
		static string lastMessage;

		/// <summary>
		/// Prints a line. As the editor console's Collapse does, a message repeated right after
		/// itself is not printed again, so the per-frame messages stay readable.
		/// </summary>
		public static void Log(object message)
		{
			string text = message.ToString();
			if (text != lastMessage)
			{
				Console.WriteLine(text);
			}
			lastMessage = text;
		}
	}

	public class GUI
	{
		public static void Box(Rect position, string text)
		{
			Console.WriteLine("GUI.Box (" + position.x + ", " + position.y + ", " + position.width + ", " + position.height + "): " + text);
		}
	}

	public class RenderSettings
	{
		public static bool fog;
		public static Color ambientLight;
		public static Material skybox;
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		/// <summary>
		/// The last force it got; nothing moves it.
		/// </summary>
		public Vector3 force;

		public void WakeUp()
		{
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			this.force = force;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Animation : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
	}

	public class Light : Component
	{
		public Color color;
		public float intensity = 1;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class SerializeField : Attribute
	{
	}
}

// Stand-in for the Unity engine (UnityEngine), which cannot be had here: objects, components,
// the messages the engine sends them (Awake, Start, Update, LateUpdate, OnGUI) and the frame loop.
// Only what the game, the example host and the tests call. No physics and no rendering.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies a GameObject, or the GameObject of a Component and returns the matching component:
		/// same name + "(Clone)", position, tag and active state, each component with the original's
		/// field values. Children are not copied.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.activeSelf = false;
			copy.tag = source.tag;
			copy.transform.position = source.transform.position;
			foreach (Component component in source.components)
			{
				copy.components.Add(component.CloneTo(copy));
			}
			copy.SetActive(source.activeSelf);
			if (original is GameObject)
			{
				return copy;
			}
			return copy.components[source.components.IndexOf((Component)original)];
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.keepOnLoad = true;
		}

		/// <summary>
		/// The components of type T on the active objects of the loaded scenes.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in GameObject.all)
			{
				if (gameObject.activeSelf)
				{
					foreach (Component component in gameObject.components)
					{
						if (component is T match)
						{
							found.Add(match);
						}
					}
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keepOnLoad;

		public Transform transform { get; }
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeSelf)
			{
				component.Wake();
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T match)
				{
					return match;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Switching an object on for the first time wakes its components.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
			{
				foreach (Component component in components.ToArray())
				{
					component.Wake();
				}
			}
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				component.Send(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		internal static int messageDepth;
		bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Send("Awake", null);
			}
		}

		internal Component CloneTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.awoken = false;
			copy.started = false;
			return copy;
		}

		/// <summary>
		/// Calls the component's method of that name, public or private, when it has one.
		/// </summary>
		internal void Send(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return;
			}
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			messageDepth++;
			try
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			finally
			{
				messageDepth--;
			}
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		Transform _parent;

		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				// The world position stays where it was.
				Vector3 keep = position;
				_parent = value;
				position = keep;
			}
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
		}

		public void Translate(float x, float y, float z)
		{
			Translate(x, y, z, Space.Self);
		}

		/// <summary>
		/// Space.Self turns the move by the object's yaw.
		/// </summary>
		public void Translate(float x, float y, float z, Space relativeTo)
		{
			if (relativeTo == Space.Self)
			{
				double yaw = eulerAngles.y * Math.PI / 180;
				float turnedX = (float)(x * Math.Cos(yaw) + z * Math.Sin(yaw));
				float turnedZ = (float)(z * Math.Cos(yaw) - x * Math.Sin(yaw));
				x = turnedX;
				z = turnedZ;
			}
			position = position + new Vector3(x, y, z);
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public enum RuntimePlatform
	{
		WindowsEditor,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public class Application
	{
		static List<GameObject> unloading;

		/// <summary>
		/// Set by the host; this machine runs as LinuxPlayer.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName = "";

		/// <summary>
		/// The objects of the scene loaded until now, but those kept by DontDestroyOnLoad, go at the
		/// end of the frame, or at once when the host calls this outside any message. The host then
		/// builds the new scene's objects.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			unloading = GameObject.all.FindAll(gameObject => !gameObject.keepOnLoad);
			if (Component.messageDepth == 0)
			{
				Unload();
			}
		}

		static void Unload()
		{
			GameObject.all.RemoveAll(unloading.Contains);
			unloading = null;
		}

		/// <summary>
		/// The host's call: runs one frame of the given length in seconds over the active objects:
		/// Start before a component's first Update, then Update, LateUpdate and OnGUI.
		/// </summary>
		public static void RunFrame(float length)
		{
			Time.deltaTime = length * Time.timeScale;
			Time.time += Time.deltaTime;
			List<GameObject> objects = new List<GameObject>(GameObject.all);
			foreach (string message in new string[] { "Start", "Update", "LateUpdate", "OnGUI" })
			{
				foreach (GameObject gameObject in objects)
				{
					foreach (Component component in gameObject.components.ToArray())
					{
						// Start only for a component not yet started, the others only for one that is.
						bool startPass = message == "Start";
						if (!gameObject.activeSelf || component.started == startPass)
						{
							continue;
						}
						component.started = true;
						component.Send(message, null);
					}
				}
			}
			if (unloading != null)
			{
				Unload();
			}
		}
	}
}

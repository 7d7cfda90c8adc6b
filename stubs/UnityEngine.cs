// Stand-in for the Unity engine, which can't be had here: only the members that src/, iTween's
// stand-in and the start call, and a plain frame loop. It draws nothing; the start drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	/// <summary>
	/// No parents here, so the local position is the position.
	/// </summary>
	public class Transform
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}
	}

	public class GameObject
	{
		public string name;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// A new object belongs to the loaded scene.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the method of that name on each script of an active object, whatever its visibility.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeSelf)
			{
				return;
			}
			bool heard = false;
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = Engine.Method(component, methodName, value);
				heard |= method != null;
				Engine.Invoke(component, method, value);
			}
			if (!heard)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class Collider : Component
	{
	}

	public class ParticleSystem : Component
	{
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(routine);
		}

		public static void Destroy(object obj)
		{
			GameObject gone = obj as GameObject;
			if (gone != null)
			{
				Engine.scene.Remove(gone);
				gone.SetActive(false);
			}
			Component component = obj as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
			}
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return key == KeyCode.Escape && Engine.escape;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Kept in a small text file, a key and its value a line, so progress survives a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string file = "playerprefs.txt";
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
					{
						string[] pair = line.Split(' ');
						values[pair[0]] = int.Parse(pair[1]);
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(pair => pair.Key + " " + pair.Value));
		}
	}

	/// <summary>
	/// The host's side: the loaded scene, scene loading and the frame loop that the start runs.
	/// </summary>
	public static class Engine
	{
		/// <summary>
		/// A frame's length in seconds: a power of two, so waits and moves add up exactly.
		/// </summary>
		public const float step = 1f / 32;
		public static List<GameObject> scene = new List<GameObject>();
		public static bool escape;
		public static bool quit;
		internal static int pending = -1;
		static Action[] scenes;
		static double clock;
		static List<(IEnumerator routine, double until)> routines = new List<(IEnumerator, double)>();

		/// <summary>
		/// Starts the game as a device does: saved prefs read from their file, time and audio
		/// running, scene 0 built from the scenes given by their index.
		/// </summary>
		public static void Boot(params Action[] builders)
		{
			scenes = builders;
			PlayerPrefs.values = null;
			Time.timeScale = 1;
			AudioListener.pause = false;
			quit = false;
			pending = -1;
			Load(0);
		}

		static void Load(int index)
		{
			scene = new List<GameObject>();
			routines.Clear();
			Application.loadedLevel = index;
			scenes[index]();
		}

		/// <summary>
		/// Start of each new script on an active object, Update of the started ones, then the
		/// coroutines whose wait is over, then a pending scene load.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started && script.gameObject.activeSelf)
				{
					script.started = true;
					IEnumerator routine = Invoke(script, Method(script, "Start", null), null) as IEnumerator;
					if (routine != null)
					{
						Run(routine);
					}
				}
			}
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && script.gameObject.activeSelf)
				{
					Invoke(script, Method(script, "Update", null), null);
				}
			}
			clock += Time.deltaTime;
			foreach (var waiting in routines.ToArray())
			{
				if (clock >= waiting.until)
				{
					routines.Remove(waiting);
					Run(waiting.routine);
				}
			}
			if (pending >= 0)
			{
				int index = pending;
				pending = -1;
				Load(index);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>
		/// Runs a coroutine up to its next yield; WaitForSeconds counts scaled time.
		/// </summary>
		internal static void Run(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add((routine, clock + (wait == null ? 0 : wait.seconds)));
			}
		}

		internal static MethodInfo Method(Component target, string name, object arg)
		{
			Type[] types = arg == null ? Type.EmptyTypes : new Type[] { arg.GetType() };
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
		}

		/// <summary>
		/// A script's exception is printed, as the engine's console does, and play goes on.
		/// </summary>
		internal static object Invoke(Component target, MethodInfo method, object arg)
		{
			try
			{
				return method == null ? null : method.Invoke(target, arg == null ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				return null;
			}
		}
	}
}

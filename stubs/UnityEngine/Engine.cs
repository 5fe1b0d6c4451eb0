// Stand-in for the Unity engine (host program): the frame loop, time, input, saved prefs and level
// loading. Engine is the HOST's side: it runs frames and sends the contact messages that physics
// would send. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int resumeFrame;
		}

		class Contact
		{
			public Collider2D a, b;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<Contact> contacts = new List<Contact>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static double now, fixedNow;
		internal static bool inFixedStep;
		internal static int frameCount;
		internal static int? pendingLevel;

		// HOST: builds the scene of a level index once the engine has loaded it.
		public static Action<int> sceneLoaded;

		// HOST: runs one frame in Unity's order.
		public static void Frame()
		{
			frameCount++;
			now += Time.frameTime * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours(false))
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake", null);
				}
			foreach (MonoBehaviour b in Behaviours(false))
				if (b.awoken && !b.started && b.enabled)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			inFixedStep = true;
			while (Time.timeScale > 0 && fixedNow + Time.fixedDeltaTime <= now + 1e-9)
			{
				fixedNow += Time.fixedDeltaTime;
				Send("FixedUpdate");
				foreach (Contact c in contacts.ToArray())
					if (contacts.Contains(c) && Live(c.a) && Live(c.b))
					{
						Call(c.a.gameObject, "OnTriggerStay2D", c.b);
						Call(c.b.gameObject, "OnTriggerStay2D", c.a);
					}
			}
			inFixedStep = false;
			Send("Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && now >= r.resumeAt - 1e-9 && frameCount >= r.resumeFrame)
					Resume(r);
			Send("LateUpdate");
			foreach (GameObject o in objects.ToArray())
				if (o.destroyAt <= now + 1e-9)
					Remove(o);
			contacts.RemoveAll(c => !c.a || !c.b);
			if (pendingLevel.HasValue)
			{
				int level = pendingLevel.Value;
				pendingLevel = null;
				foreach (GameObject o in objects.ToArray())
					Remove(o);
				Application.loadedLevel = level;
				if (sceneLoaded != null)
					sceneLoaded(level);
			}
			Input.Clear();
		}

		// HOST: the contact messages that physics sends when two colliders meet.
		public static void Touch(Collider2D a, Collider2D b)
		{
			if (!Live(a) || !Live(b) || Time.timeScale == 0)
				return;
			inFixedStep = true;
			if (a.isTrigger || b.isTrigger)
			{
				contacts.Add(new Contact { a = a, b = b });
				Call(a.gameObject, "OnTriggerEnter2D", b);
				Call(b.gameObject, "OnTriggerEnter2D", a);
			}
			else
			{
				Call(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
				Call(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
			}
			inFixedStep = false;
		}

		// HOST: the messages that physics sends when two touching colliders part.
		public static void Leave(Collider2D a, Collider2D b)
		{
			if (contacts.RemoveAll(c => c.a == a && c.b == b || c.a == b && c.b == a) == 0 || !Live(a) || !Live(b) || Time.timeScale == 0)
				return;
			inFixedStep = true;
			Call(a.gameObject, "OnTriggerExit2D", b);
			Call(b.gameObject, "OnTriggerExit2D", a);
			inFixedStep = false;
		}

		// HOST: an empty scene, with time, input, prefs and level back at their start.
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray())
				Remove(o);
			routines.Clear();
			contacts.Clear();
			now = fixedNow = 0;
			frameCount = 0;
			pendingLevel = null;
			Time.timeScale = 1;
			Input.Clear();
			Input.axes.Clear();
			SystemInfo.deviceType = DeviceType.Desktop;
			PlayerPrefs.DeleteAll();
			Application.loadedLevel = 0;
			Application.quitRequested = false;
			AudioListener.pause = false;
			AudioListener.volume = 1;
			Physics2D.queriesStartInColliders = true;
		}

		static bool Live(Collider2D c)
		{
			return c && c.enabled && c.gameObject.activeInHierarchy;
		}

		static void Remove(GameObject o)
		{
			foreach (Transform child in o.transform.children.ToArray())
				Remove(child.gameObject);
			// No OnDisable or OnDestroy message is sent here, unlike Unity, which calls both on a
			// destroyed object's scripts.
			o.destroyed = true;
			objects.Remove(o);
			if (o.transform.parent != null)
				o.transform.parent.children.Remove(o.transform);
		}

		static List<MonoBehaviour> Behaviours(bool startedOnly)
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.Alive && o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour && (!startedOnly || ((MonoBehaviour)c).started))
							list.Add((MonoBehaviour)c);
			return list;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours(true))
				if (b.enabled && b.Alive && b.gameObject.activeInHierarchy)
					Call(b, message, null);
		}

		static void Call(GameObject o, string message, object value)
		{
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
					Call((MonoBehaviour)c, message, value);
		}

		// Calls a message the way Unity does: public or not, with the value when it takes one, and
		// an exception is logged while the frame goes on.
		internal static void Call(MonoBehaviour b, string message, object value)
		{
			string key = b.GetType().FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			ParameterInfo[] parameters = method.GetParameters();
			if (parameters.Length > 0 && value != null && !parameters[0].ParameterType.IsInstanceOfType(value))
				return;
			try
			{
				method.Invoke(b, parameters.Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException);
			}
		}

		static void Log(Exception e)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Resume(new Routine { owner = owner, body = body });
		}

		static void Resume(Routine r)
		{
			routines.Remove(r);
			try
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Log(e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait != null ? now + wait.seconds : 0;
			r.resumeFrame = wait != null ? 0 : frameCount + 1;
			routines.Add(r);
		}

		internal static void StopInactiveRoutines()
		{
			routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		internal const float frameTime = 1f / 60;

		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;

		public static float deltaTime { get { return Engine.inFixedStep ? fixedDeltaTime : frameTime * timeScale; } }

		/// <summary>
		/// This stub always returns the frame time, even inside FixedUpdate, where Unity returns
		/// Time.fixedTime.
		/// </summary>
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> down = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			float value;
			// An axis that was never set gives 0 in this stub and changes at once, whereas Unity
			// throws for an axis that is not defined and smooths keyboard axes.
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return down.Contains(buttonName);
		}

		public static bool GetKeyDown(string name)
		{
			// A key name that is not known gives false here, whereas Unity throws
			// ArgumentException.
			return down.Contains(name);
		}

		// HOST: holds an axis at a value until it is set again.
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		// HOST: a button or key that is down for the next frame only.
		public static void Press(string name)
		{
			down.Add(name);
		}

		internal static void Clear()
		{
			down.Clear();
		}
	}

	public enum DeviceType
	{
		Unknown,
		Handheld,
		Console,
		Desktop
	}

	public static class SystemInfo
	{
		// HOST may set it.
		public static DeviceType deviceType = DeviceType.Desktop;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the process ends, whereas Unity saves them
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static float GetFloat(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is float ? (float)value : 0;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void SetFloat(string key, float value) { values[key] = value; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteKey(string key) { values.Remove(key); }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// HOST: true once the game asked to quit.
		public static bool quitRequested { get; internal set; }

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			// This stub prints the address instead of opening it as Unity does.
			Debug.Log("open " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			// The message goes to standard output, so it falls between Program's status lines
			// instead of going to Unity's log.
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Application.loadedLevel };
		}
	}
}

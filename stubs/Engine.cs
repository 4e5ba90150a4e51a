// A plain stand-in of the Unity 4 engine (namespace UnityEngine) for running the game's scripts here:
// the frame loop that an engine player runs (class Engine, the host's side), with Time, Input,
// Application, Screen, RenderSettings and Random as the scripts call them.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: registered scenes, held keys, button clicks and the frame loop. Each frame: Start of
	/// new behaviours, new trigger overlaps, Update, due Invokes, OnGUI, then the objects destroyed that frame
	/// go and a level asked for is loaded.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool Quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<ScheduledCall> invokes = new List<ScheduledCall>();
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		internal static readonly List<(string Text, Rect Rect)> texts = new List<(string Text, Rect Rect)>();
		internal static string button;
		internal static string levelToLoad;
		internal static long frame;

		/// <summary>The on-screen texts of the last frame, each with its rectangle.</summary>
		public static IReadOnlyList<(string Text, Rect Rect)> Texts { get { return texts; } }

		/// <summary>The scene's objects, children included, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		internal static double Now { get { return frame * (double)Time.deltaTime; } }

		/// <summary>Replaces every object with the scene registered under that name.</summary>
		public static void Load(string name)
		{
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			destroyed.Clear();
			texts.Clear();
			Physics.touching.Clear();
			RenderSettings.ambientLight = default(Color);
			Application.loadedLevelName = name;
			Console.WriteLine("scene " + name);
			Scenes[name]();
		}

		public static void Hold(IEnumerable<KeyCode> keys)
		{
			held.UnionWith(keys);
		}

		public static void Release()
		{
			held.Clear();
		}

		/// <summary>Clicks the on-screen button with this text on the next frame.</summary>
		public static void ClickButton(string text)
		{
			button = text;
		}

		/// <summary>Runs whole frames for that much game time, or until the game quits.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !Quit; i--)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			frame++;
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			Physics.TouchTriggers();
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.started && Runs(behaviour))
				{
					Call(behaviour, "Update");
				}
			}
			RunInvokes();
			texts.Clear();
			GUI.offsets.Clear();
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.started && Runs(behaviour))
				{
					Call(behaviour, "OnGUI");
				}
			}
			button = null;
			RemoveDestroyed();
			heldBefore.Clear();
			heldBefore.UnionWith(held);
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
		}

		private static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy && !behaviour.gameObject.gone;
		}

		internal static void Schedule(MonoBehaviour target, string method, float time, float repeatRate)
		{
			invokes.Add(new ScheduledCall { target = target, method = method, due = Now + time, repeatRate = repeatRate });
		}

		private static void RunInvokes()
		{
			List<ScheduledCall> due = invokes.FindAll(i => i.due <= Now + 1e-6);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (ScheduledCall call in due)
			{
				if (!invokes.Contains(call) || !call.target.gameObject.activeInHierarchy || call.target.gameObject.gone)
				{
					continue;
				}
				if (call.repeatRate < 0f)
				{
					invokes.Remove(call);
				}
				else
				{
					call.due += call.repeatRate;
				}
				Call(call.target, call.method);
			}
		}

		private static void RemoveDestroyed()
		{
			foreach (GameObject gone in destroyed)
			{
				MarkGone(gone.transform);
			}
			destroyed.Clear();
			objects.RemoveAll(o => o.gone);
			behaviours.RemoveAll(b => b.gameObject.gone);
			invokes.RemoveAll(i => i.target.gameObject.gone);
		}

		/// <summary>The object and all its children, active or not, go.</summary>
		private static void MarkGone(Transform part)
		{
			part.gameObject.gone = true;
			foreach (Transform child in part.children)
			{
				MarkGone(child);
			}
		}

		/// <summary>Calls a script's method by name, if it has one, as the engine sends its messages.</summary>
		internal static void Call(Component target, string method, params object[] args)
		{
			MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null);
			if (found == null)
			{
				return;
			}
			try
			{
				found.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void Draw(string text, Rect rect)
		{
			texts.Add((text, rect));
		}

		internal class ScheduledCall
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeatRate;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }

		public static float time { get { return (float)Engine.Now; } }
	}

	public enum KeyCode
	{
		None,
		W,
		A,
		S,
		D,
		Escape,
		Alpha1,
		Alpha2,
		Alpha3,
		Mouse0,
		Mouse1
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Engine.held.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return GetKey(KeyCode.Mouse0 + button);
		}

		/// <summary>True on the first frame the button is held.</summary>
		public static bool GetMouseButtonDown(int button)
		{
			return GetMouseButton(button) && !Engine.heldBefore.Contains(KeyCode.Mouse0 + button);
		}

		/// <summary>"Horizontal" from A and D, "Vertical" from S and W.</summary>
		public static float GetAxis(string axisName)
		{
			bool horizontal = axisName == "Horizontal";
			float value = 0f;
			if (GetKey(horizontal ? KeyCode.D : KeyCode.W))
			{
				value += 1f;
			}
			if (GetKey(horizontal ? KeyCode.A : KeyCode.S))
			{
				value -= 1f;
			}
			return value;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The level replaces the scene at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.Quit = true;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
		public static bool showCursor = true;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class Random
	{
		private static int currentSeed = Environment.TickCount;
		private static System.Random generator = new System.Random(currentSeed);

		public static int seed
		{
			get { return currentSeed; }
			set
			{
				currentSeed = value;
				generator = new System.Random(value);
			}
		}

		/// <summary>min included, max excluded; min when max is not above it.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}
}

// Plain stand-in for the Unity engine, which no registry serves and which does not run here: only the
// UnityEngine and UnityEngine.UI members that src/ calls, and a small frame loop (Loop) for the host
// that builds the scenes. It draws nothing, plays no sound and has no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public class Object {
		public string name;
	}

	public class Sprite : Object {}
	public class AudioClip : Object {}
	public class Collider : Object {}

	public class Transform {
		public Vector3 position;
	}

	public class GameObject : Object {
		public bool activeSelf { get; private set; } = true;
		public Transform transform = new Transform();
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Loop.Objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Loop.Starting.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method, public or private, on each component that has it, even on a hidden object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToList()) {
				MethodInfo method = component.GetType().GetMethod(methodName, Loop.AnyMethod);
				if (method == null)
					continue;
				ParameterInfo[] parameters = method.GetParameters();
				method.Invoke(component, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
			}
		}
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour {
		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public void Invoke(string methodName, float time)
		{
			MethodInfo method = GetType().GetMethod(methodName, Loop.AnyMethod);
			Loop.Wait(Loop.time + time, () => method.Invoke(this, null));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Loop.Resume(routine);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		// Unity finishes the load at the next frame, so the caller's lines after this still run.
		public static void LoadLevel(int index)
		{
			Loop.pendingLevel = index;
		}

		public static void Quit()
		{
			Console.WriteLine("The game quits");
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Opens " + url);
		}
	}

	public class Camera {
		public static Camera main = new Camera();

		// One world unit a pixel; z is the given depth.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip, float volume)
		{
			if (!AudioListener.pause)
				Console.WriteLine("Plays " + clip.name);
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	/// <summary>
	/// The host's frame loop, which Unity has no public name for. Each frame finishes a pending scene
	/// load, calls Start once on each component added since, then advances scaled time and resumes the
	/// Invokes and coroutine waits that are due, in the order they were made.
	/// </summary>
	public static class Loop {
		public const double Frame = 0.02;
		public static Dictionary<int, Action> Builders = new Dictionary<int, Action>();
		public static List<GameObject> Objects = new List<GameObject>();
		internal static List<Component> Starting = new List<Component>();
		internal const BindingFlags AnyMethod = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		internal static int? pendingLevel;
		internal static double time;
		static List<(double due, Action resume)> waits = new List<(double due, Action resume)>();

		internal static void Wait(double due, Action resume)
		{
			waits.Add((due, resume));
		}

		// WaitForSeconds waits scaled time; any other yield waits one frame.
		internal static void Resume(IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			WaitForSeconds delay = routine.Current as WaitForSeconds;
			Wait(delay == null ? double.MinValue : time + delay.seconds, () => Resume(routine));
		}

		public static int Frames(double seconds)
		{
			return (int)Math.Round(seconds / Frame);
		}

		public static void Run(double seconds)
		{
			for (int i = Frames(seconds); i > 0; i--)
				Step();
		}

		public static void Step()
		{
			if (pendingLevel != null) {
				int level = pendingLevel.Value;
				pendingLevel = null;
				Action build;
				if (Builders.TryGetValue(level, out build)) {
					Objects.Clear();
					Starting.Clear();
					waits.Clear();
					Application.loadedLevel = level;
					build();
				} else {
					Console.WriteLine("Scene " + level + " is not in this build");
				}
			}
			List<Component> starting = Starting;
			Starting = new List<Component>();
			foreach (Component component in starting)
				component.GetType().GetMethod("Start", AnyMethod)?.Invoke(component, null);

			time += Frame * Time.timeScale;
			Predicate<(double due, Action resume)> isDue = wait => wait.due <= time + 1e-6;
			List<(double due, Action resume)> due = waits.FindAll(isDue);
			waits.RemoveAll(isDue);
			foreach ((double due, Action resume) wait in due)
				wait.resume();
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Slider : Component {
		public float value;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}

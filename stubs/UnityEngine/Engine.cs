// Stand-in for the Unity engine: the host's frame loop, input, camera, application and log, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// The host's part: runs the scene's frames and empties it.
	public static class Engine
	{
		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy); }

		internal static List<T> Enabled<T>() where T : Behaviour
		{
			return Active().SelectMany(g => g.components.OfType<T>()).Where(b => b.enabled).ToList();
		}

		// One frame: Starts, FixedUpdates, the bodies' moves, Updates, triggers, then the pending Destroys.
		public static void RunFrame()
		{
			foreach (MonoBehaviour b in Enabled<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			Enabled<MonoBehaviour>().Where(b => b.started).ToList().ForEach(b => b.Send("FixedUpdate"));
			foreach (Rigidbody body in Active().SelectMany(g => g.components.OfType<Rigidbody>()).Where(r => !r.isKinematic).ToList())
				body.transform.position += body.velocity * step;
			Enabled<MonoBehaviour>().Where(b => b.started).ToList().ForEach(b => b.Send("Update"));

			List<Collider> colliders = Enabled<Collider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						Touch(a, b);
						Touch(b, a);
					}
				}
			touching = now;

			doomed.ForEach(o => o.Remove());
			doomed.Clear();
			Time.time += step;
			Input.EndFrame();
		}

		static void Touch(Collider c, Collider other)
		{
			c.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Send("OnTriggerEnter", other));
		}

		// Empties the scene for the next level: objects, time, input and the level asked for.
		public static void Clear()
		{
			objects.Clear();
			doomed.Clear();
			touching.Clear();
			Time.time = 0;
			Input.Reset();
			Application.requestedLevel = null;
		}
	}

	public enum KeyCode { P }

	// The keyboard and mouse: the host sets what they give.
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool[] buttons = new bool[3], before = new bool[3];

		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
		public static bool GetMouseButton(int button) { return buttons[button]; }

		// Only in the frame in which the button goes down.
		public static bool GetMouseButtonDown(int button) { return buttons[button] && !before[button]; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetMouseButton(int button, bool down) { buttons[button] = down; }

		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
				keys.Add(key);
			else
				keys.Remove(key);
		}

		internal static void EndFrame() { before = (bool[])buttons.Clone(); }

		internal static void Reset()
		{
			axes.Clear();
			keys.Clear();
			buttons = new bool[3];
			before = new bool[3];
		}
	}

	public enum TransparencySortMode { Default, Orthographic }

	public class Camera : Behaviour
	{
		public TransparencySortMode transparencySortMode;

		// The enabled camera on an object tagged "MainCamera".
		public static Camera main
		{
			get { return Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	// No scene is loaded here: the level asked for is kept for the host to read.
	public static class Application
	{
		public static int loadedLevel;
		public static string requestedLevel;

		public static void LoadLevel(string name) { requestedLevel = name; }
		public static void LoadLevel(int index) { requestedLevel = index.ToString(); }
	}

	// Loads from the Resources folder that the build copies beside the program; a .txt file is a TextAsset.
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
		}
	}

	// Writes to Player.log beside the program, as Unity's player writes its log.
	public static class Debug
	{
		static StreamWriter log;

		internal static void Write(object message)
		{
			log ??= new StreamWriter(Path.Combine(AppContext.BaseDirectory, "Player.log")) { AutoFlush = true };
			log.WriteLine(message);
		}

		public static void LogWarning(object message) { Write(message); }

		// Unity draws it in the editor's scene view only, which a program without an editor does not have.
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}
}

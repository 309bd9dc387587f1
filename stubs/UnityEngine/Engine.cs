// Stand-in of the Unity engine's player loop: not part of Unity's API, it does what the engine does
// around the game's code. It loads scenes from builders that a start program registers (the scenes
// themselves are not stored), calls Awake, Start, FixedUpdate, Update and OnGUI (one call per GUI event:
// Layout, the frame's mouse and key events, Repaint), steps coroutines, and records what is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.StandIn
{
	public class Draw
	{
		public readonly string kind;
		public readonly Rect rect;
		public readonly Color color;
		public readonly string texture;
		public readonly string text;
		public readonly Rect uv;

		public Draw(string kind, Rect rect, Color color, string texture, string text, Rect uv)
		{
			this.kind = kind; this.rect = rect; this.color = color; this.texture = texture; this.text = text; this.uv = uv;
		}

		public override string ToString()
		{
			return kind + " " + rect + (texture != null ? " tex=" + texture : "") + (text != null ? " \"" + text + "\"" : "")
				+ (color.r != 1 || color.g != 1 || color.b != 1 || color.a != 1 ? " " + color : "");
		}
	}

	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Event> input = new List<Event>();
		static bool loading;

		public static int screenWidth = 960;
		public static int screenHeight = 640;
		public static float fixedDeltaTime = 0.02f;
		// The engine seeds its random numbers at start; here from FQ_SEED, else 1, so runs repeat.
		public static int seed = int.TryParse(Environment.GetEnvironmentVariable("FQ_SEED"), out int s) ? s : 1;
		public static int frameCount;
		public static string sceneName = "";
		public static string pendingScene;
		public static bool quit;
		public static string resourcesPath = Environment.GetEnvironmentVariable("FQ_RESOURCES") ?? FindUp("Resources");
		public static string prefsPath = Environment.GetEnvironmentVariable("FQ_PLAYERPREFS") ?? "PlayerPrefs.json";
		public static Material material;
		public static Vector2 mousePosition;
		public static bool mouseHeld;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static List<Draw> screen = new List<Draw>();
		static List<Draw> drawing = new List<Draw>();
		public static readonly List<string> log = new List<string>();
		public static readonly List<string> sounds = new List<string>();
		public static TextWriter logWriter;

		static string FindUp(string folder)
		{
			string dir = Directory.GetCurrentDirectory();
			while (dir != null)
			{
				string p = Path.Combine(dir, folder);
				if (Directory.Exists(p))
				{
					return p;
				}
				dir = Path.GetDirectoryName(dir);
			}
			return folder;
		}

		// Forgets every object, the log and the saved preferences cache: a fresh start of the player.
		public static void Reset()
		{
			Unload();
			pendingAwake.Clear(); input.Clear();
			screen = new List<Draw>(); drawing = new List<Draw>(); log.Clear(); sounds.Clear();
			frameCount = 0; sceneName = ""; pendingScene = null; quit = false; material = null; mouseHeld = false;
			keysHeld.Clear();
			Event.current = null;
			PlayerPrefs.Reset();
			Random.InitState(seed);
			GUI.color = Color.white; GUI.contentColor = Color.white; GUI.backgroundColor = Color.white;
		}

		// The objects of the scene are destroyed: the engine compares them equal to null from now on.
		static void Unload()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear(); behaviours.Clear(); coroutines.Clear();
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void LoadScene(string name)
		{
			pendingScene = null;
			// The current scene is destroyed before the name is checked, so an unregistered name
			// leaves an empty scene; Unity logs the error and keeps the scene it has.
			Unload();
			sceneName = name;
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Log("ERROR Scene '" + name + "' couldn't be loaded");
				return;
			}
			loading = true;
			build();
			loading = false;
			List<MonoBehaviour> awake = new List<MonoBehaviour>(pendingAwake);
			pendingAwake.Clear();
			foreach (MonoBehaviour mb in awake)
			{
				mb.Send("Awake");
			}
		}

		internal static void Added(MonoBehaviour mb)
		{
			behaviours.Add(mb);
			if (loading)
			{
				pendingAwake.Add(mb);
			}
			else
			{
				mb.Send("Awake");
			}
		}

		public static void Input(Event e) { input.Add(e); }

		public static void Frame()
		{
			if (pendingScene != null)
			{
				LoadScene(pendingScene);
			}
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				// Start goes to every new behaviour, enabled or not, whereas Unity holds it back
				// until a disabled script is enabled.
				if (!mb.started)
				{
					mb.started = true;
					mb.Send("Start");
				}
			}
			// FixedUpdate runs exactly once a frame for each enabled behaviour here; Unity runs it
			// as many times, possibly none, as fixed steps fit in the elapsed time. No LateUpdate
			// is sent in this loop.
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.enabled) mb.Send("FixedUpdate");
			}
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.enabled) mb.Send("Update");
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!Step(co))
				{
					coroutines.Remove(co);
				}
			}
			List<Event> events = new List<Event>(input);
			input.Clear();
			foreach (Event e in events)
			{
				if (e.type == EventType.MouseDown || e.type == EventType.MouseDrag || e.type == EventType.MouseUp)
				{
					mousePosition = e.mousePosition;
					mouseHeld = e.type != EventType.MouseUp;
				}
				if (e.type == EventType.KeyDown) keysHeld.Add(e.keyCode);
				if (e.type == EventType.KeyUp) keysHeld.Remove(e.keyCode);
				Gui(new Event(EventType.Layout) { mousePosition = mousePosition });
				e.mousePosition = e.type == EventType.KeyDown || e.type == EventType.KeyUp ? mousePosition : e.mousePosition;
				Gui(e);
			}
			Gui(new Event(EventType.Layout) { mousePosition = mousePosition });
			drawing = new List<Draw>();
			Gui(new Event(EventType.Repaint) { mousePosition = mousePosition });
			screen = drawing;
			Event.current = null;
			frameCount++;
		}

		static void Gui(Event e)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.enabled) continue;
				Event.current = e;
				mb.Send("OnGUI");
			}
		}

		internal static bool Step(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					ReportException(co.owner.GetType().Name + " coroutine", e);
					return false;
				}
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator inner)
				{
					co.stack.Push(inner);
					continue;
				}
				return true;
			}
			return false;
		}

		internal static void Record(Draw d) { drawing.Add(d); }

		public static void Log(string line)
		{
			log.Add(line);
			if (logWriter != null) logWriter.WriteLine(line);
		}

		internal static void Sound(string what)
		{
			sounds.Add(what);
			Log("SOUND " + what);
		}

		public static void ReportException(string where, Exception e)
		{
			string at = e.TargetSite != null ? " at " + e.TargetSite.DeclaringType.Name + "." + e.TargetSite.Name : "";
			Log("EXCEPTION in " + where + at + ": " + e.GetType().Name + ": " + e.Message);
		}

		internal static Object MakeAsset(string name, string ext, byte[] data, Type type)
		{
			ext = ext.ToLowerInvariant();
			Object o = null;
			if (ext == ".png" || ext == ".jpg" || ext == ".gif")
			{
				Texture2D t = Texture2D.FromPng(name, data);
				if (t != null && typeof(Sprite).IsAssignableFrom(type))
				{
					o = new Sprite { texture = t, name = name };
				}
				else
				{
					o = t;
				}
			}
			else if (ext == ".bytes" || ext == ".txt" || ext == ".json" || ext == ".csv")
			{
				o = new TextAsset { bytes = data, name = name };
			}
			else if (ext == ".wav" || ext == ".ogg" || ext == ".mp3")
			{
				o = new AudioClip { bytes = data.Length, name = name };
			}
			return o != null && type.IsAssignableFrom(o.GetType()) ? o : null;
		}
	}
}

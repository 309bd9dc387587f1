// Stand-in of the Unity engine (Debug, Application, Handheld, Profiler, UI, scenes): not the engine itself.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { StandIn.Engine.Log("LOG " + message); }
		public static void LogError(object message) { StandIn.Engine.Log("ERROR " + message); }
		public static void LogWarning(object message) { StandIn.Engine.Log("WARN " + message); }
	}

	public static class Application
	{
		public static void Quit()
		{
			StandIn.Engine.Log("QUIT");
			StandIn.Engine.quit = true;
		}
	}

	public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			// The movie is not shown; the engine blocks until it would have ended.
			StandIn.Engine.Log("MOVIE " + path + " " + controlMode);
			return true;
		}
	}

	public static class Profiler
	{
		public static uint GetTotalAllocatedMemory() { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = "";
	}

	public class InputField : MonoBehaviour
	{
		public string text { get; set; } = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = StandIn.Engine.sceneName }; }
		// As in the engine, the scene changes at the start of the next frame.
		public static void LoadScene(string sceneName) { StandIn.Engine.pendingScene = sceneName; }
	}
}

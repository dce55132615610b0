// Stand-in for the Unity engine (UnityEngine): time, saved preferences, input, screen,
// application and scene loading, resources, logging, and the phone platform (Android calls,
// movies, links), which records and prints what was asked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static partial class Time
	{
		public static float timeScale = 1f;
		public static float time { get; private set; }
		/// <summary>
		/// Always the fixed engine step times timeScale, unlike Unity, where deltaTime is the
		/// measured time of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.Step * timeScale; } }
		public static float fixedDeltaTime = Engine.Step;
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Reset() { timeScale = 1f; time = 0; realtimeSinceStartup = 0; frameCount = 0; }
		internal static void Advance()
		{
			time += deltaTime;
			realtimeSinceStartup += Engine.Step;
			frameCount++;
		}
	}

	/// Kept in memory; written to a file on Save() and at quit, read back at start. The folder is
	/// a setting (Engine.PrefsFolder).
	public static partial class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string File { get { return Path.Combine(Engine.PrefsFolder, "PlayerPrefs.json"); } }

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values.OrderBy(v => v.Key, StringComparer.Ordinal); } }

		public static void Save()
		{
			Directory.CreateDirectory(Engine.PrefsFolder);
			Dictionary<string, string[]> saved = values.ToDictionary(v => v.Key, v => new[] { v.Value.GetType().Name, Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture) });
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(saved));
		}
		internal static void Load()
		{
			values = new Dictionary<string, object>();
			if (!System.IO.File.Exists(File)) return;
			foreach (KeyValuePair<string, string[]> v in JsonSerializer.Deserialize<Dictionary<string, string[]>>(System.IO.File.ReadAllText(File)))
				values[v.Key] = v.Value[0] == "Int32" ? int.Parse(v.Value[1]) : v.Value[0] == "Single" ? (object)float.Parse(v.Value[1], System.Globalization.CultureInfo.InvariantCulture) : v.Value[1];
		}
	}

	public static partial class Engine
	{
		public static string PrefsFolder = Path.Combine(AppContext.BaseDirectory, "prefs");
	}

	public enum KeyCode
	{
		Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, D, S, W,
		Mouse0
	}
	public enum TouchPhase { Began, Ended }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static partial class Input
	{
		static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static List<Touch> touchList = new List<Touch>();

		/// Host: holds a key for a number of steps.
		public static void Hold(KeyCode key, int steps)
		{
			if (!held.ContainsKey(key)) down.Add(key);
			held[key] = steps;
		}

		public static bool GetKey(KeyCode key) { return held.ContainsKey(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		/// Host: the touches of the next step.
		public static void SetTouches(params Touch[] touches) { touchList = touches.ToList(); }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		/// <summary>
		/// Answers -1, 0 or 1 at once, unlike Unity, where GetAxis eases towards those values over
		/// time. An axis name it does not know gives 0 here, where Unity throws.
		/// </summary>
		public static float GetAxis(string axis)
		{
			if (axis == "Horizontal") return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
			if (axis == "Vertical") return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1 : 0);
			return 0;
		}

		internal static void EndFrame()
		{
			down.Clear();
			foreach (KeyCode k in held.Keys.ToArray())
				if (--held[k] <= 0) held.Remove(k);
			touchList.Clear();
		}
		internal static void Reset() { held.Clear(); down.Clear(); touchList.Clear(); }
	}

	public static partial class Screen
	{
		/// <summary>
		/// Fixed numbers the host may set, unlike Unity, where width and height are read-only and
		/// report the real screen.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public enum RuntimePlatform { Android }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static partial class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// A host setting: whether the phone has a network.
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return Engine.Scene; } }
		public static string persistentDataPath { get { Directory.CreateDirectory(Engine.PrefsFolder); return Engine.PrefsFolder; } }

		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.pendingScene = name;
			return Engine.pendingOperation = new AsyncOperation();
		}
		public static void OpenURL(string url) { Platform.Request("OpenURL " + url); }
	}

	public partial class AsyncOperation : YieldInstruction, IEnumerator
	{
		public bool isDone;
		public bool MoveNext() { return !isDone; }
		public void Reset() { }
		public object Current { get { return null; } }
	}

	public partial class TextAsset : Object
	{
		public string text;
	}

	public static partial class Resources
	{
		/// A file under Resources beside the built game, as the asset of that name.
		public static Object Load(string path)
		{
			// Whatever the file holds, the answer is a TextAsset, unlike Unity, which can load any
			// asset type from the built game.
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string f in new[] { Path.Combine(dir, path), Path.Combine(dir, path + ".txt") })
				if (File.Exists(f)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
			return null;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public static partial class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => !l.Contains("System.")) ?? "";
			Log("Exception: " + e.GetType().Name + ": " + e.Message + " " + at.Trim());
		}
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static partial class Engine
	{
		/// Where the game's printed lines go besides the log (the example prints them).
		public static Action<string> Output = Console.WriteLine;
		internal static void Print(string line)
		{
			Log.Add(line);
			if (Output != null) Output(line);
		}
	}

	/// The phone platform: each request is recorded and printed.
	public static partial class Platform
	{
		internal static void Request(string what) { Engine.Print("[platform] " + what); }
	}

	public enum FullScreenMovieControlMode { CancelOnInput }
	public enum FullScreenMovieScalingMode { Fill }
	public static partial class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Platform.Request("PlayFullScreenMovie " + path);
			return true;
		}
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			// The scaling mode is dropped here, unlike Unity, which scales the movie by it.
			return PlayFullScreenMovie(path, bgColor, controlMode);
		}
	}

	public partial class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args)
		{
			// Nothing runs on Java here: the call is only printed, and the method name exitGame
			// also quits the engine.
			Platform.Request(className + "." + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "exitGame") Engine.Quit();
		}
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			// A static field of any type but AndroidJavaObject gives its default value here,
			// unlike Unity, which reads the real Java field.
			return default(T);
		}
		public void Dispose() { }
	}
	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	/// Immediate-mode GUI: GUI.Button answers true in the frame after the host clicked a button
	/// with that text.
	public static partial class GUI
	{
		static readonly HashSet<string> clicked = new HashSet<string>();
		public static void Click(string text) { clicked.Add(text); }
		public static bool Button(Rect position, string text)
		{
			return clicked.Remove(text);
		}
		internal static void EndFrame() { clicked.Clear(); }
	}
}

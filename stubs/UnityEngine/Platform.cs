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
		public static float deltaTime { get { return Engine.Step * timeScale; } }
		public static float fixedDeltaTime = Engine.Step;
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time; } }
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
		public static void DeleteAll() { values.Clear(); }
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
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public static partial class Input
	{
		static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition;

		/// Host: holds a key for a number of steps.
		public static void Hold(KeyCode key, int steps)
		{
			if (!held.ContainsKey(key)) down.Add(key);
			held[key] = steps;
		}
		/// Host: the touches of the next step.
		public static void SetTouches(params Touch[] touches) { touchList = touches.ToList(); }

		public static bool GetKey(KeyCode key) { return held.ContainsKey(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(string key) { return GetKey(Parse(key)); }
		public static bool GetKeyDown(string key) { return GetKeyDown(Parse(key)); }
		static KeyCode Parse(string key) { return (KeyCode)Enum.Parse(typeof(KeyCode), key.Replace(" ", ""), true); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static float GetAxis(string axis)
		{
			if (axis == "Horizontal") return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
			if (axis == "Vertical") return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1 : 0);
			return 0;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			foreach (KeyCode k in held.Keys.ToArray())
				if (--held[k] <= 0) { held.Remove(k); up.Add(k); }
			touchList = touchList.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				.Select(t => { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; return t; }).ToList();
		}
		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); touchList.Clear(); }
	}

	public static partial class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static bool sleepTimeout;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static partial class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// A host setting: whether the phone has a network.
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return Engine.Scene; } }
		public static string persistentDataPath { get { Directory.CreateDirectory(Engine.PrefsFolder); return Engine.PrefsFolder; } }
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static int targetFrameRate = 60;

		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.pendingScene = name;
			return Engine.pendingOperation = new AsyncOperation();
		}
		public static void OpenURL(string url) { Platform.Request("OpenURL " + url); }
		public static void Quit() { Platform.Request("Application.Quit"); Engine.Quit(); }
	}

	public partial class AsyncOperation : YieldInstruction, IEnumerator
	{
		public bool isDone;
		public float progress { get { return isDone ? 1f : 0f; } }
		public bool allowSceneActivation = true;
		public bool MoveNext() { return !isDone; }
		public void Reset() { }
		public object Current { get { return null; } }
	}

	public partial class TextAsset : Object
	{
		public string text;
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}

	public static partial class Resources
	{
		/// A file under Resources beside the built game, as the asset of that name.
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string f in new[] { Path.Combine(dir, path), Path.Combine(dir, path + ".txt") })
				if (File.Exists(f)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
			return null;
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public static partial class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => !l.Contains("System.")) ?? "";
			Log("Exception: " + e.GetType().Name + ": " + e.Message + " " + at.Trim());
		}
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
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

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
	public static partial class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Platform.Request("PlayFullScreenMovie " + path);
			return true;
		}
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			return PlayFullScreenMovie(path, bgColor, controlMode);
		}
		public static void Vibrate() { Platform.Request("Vibrate"); }
	}

	public partial class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args)
		{
			Platform.Request(className + "." + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "exitGame") Engine.Quit();
		}
		public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return default(T); }
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}
		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }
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
		static readonly HashSet<string> shown = new HashSet<string>();
		public static void Click(string text) { clicked.Add(text); }
		public static bool Button(Rect position, string text)
		{
			shown.Add(text);
			return clicked.Remove(text);
		}
		public static void Label(Rect position, string text) { shown.Add(text); }
		public static string[] Shown { get { return shown.ToArray(); } }
		internal static void EndFrame() { clicked.Clear(); }
	}
}

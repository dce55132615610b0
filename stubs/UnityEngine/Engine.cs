// Stand-in for the Unity engine (UnityEngine): the host side, the part the engine itself plays.
// It holds the scenes by name, loads them, steps frames with a fixed time step, takes input,
// delivers messages to named objects, fills a scene's unset engine fields, and quits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		public const float Step = 0.02f;
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static bool building;
		internal static string pendingScene;
		internal static AsyncOperation pendingOperation;
		public static string Scene { get; private set; }
		public static bool QuitRequested { get; private set; }
		/// Every line the game printed, and every request made of the platform, in order.
		public static readonly List<string> Log = new List<string>();

		public static void Register(string scene, Action build) { scenes[scene] = build; }

		/// A fresh engine: no objects, time at 0, no input; PlayerPrefs read back from their folder.
		public static void Reset()
		{
			foreach (GameObject g in Objects.ToArray()) g.destroyed = true;
			Objects.Clear();
			doomed.Clear();
			Log.Clear();
			pendingScene = null;
			pendingOperation = null;
			QuitRequested = false;
			Scene = null;
			Time.Reset();
			Input.Reset();
			Network.Reset();
			PlayerPrefs.Load();
		}

		/// Loads a scene now: the old scene's objects go (but those kept on load), the builder
		/// places the new ones, unset engine fields are filled, then every script wakes.
		public static void Load(string scene)
		{
			if (!scenes.ContainsKey(scene)) { Debug.LogError("Level '" + scene + "' couldn't be loaded"); return; }
			foreach (GameObject g in Objects.ToArray())
				if (!g.destroyed) DestroyNow(g);
			Scene = scene;
			Debug.Log("[engine] load " + scene);
			List<GameObject> before = Objects.ToList();
			building = true;
			try { scenes[scene](); }
			finally { building = false; }
			List<GameObject> placed = Objects.Except(before).ToList();
			foreach (GameObject g in placed) Fill(g);
			foreach (GameObject g in placed.Where(g => g.activeInHierarchy).ToArray())
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray()) Wake(m);
		}

		/// Places scripts on a new object of the current scene, filled and woken as a scene's would be.
		public static GameObject Add(string name, params Type[] scripts) { return Add(name, null, scripts); }
		/// ... with setUp giving its inspector values (fields, parent, position) before it is filled and woken.
		public static GameObject Add(string name, Action<GameObject> setUp, params Type[] scripts)
		{
			building = true;
			GameObject go = new GameObject(name, scripts);
			try { if (setUp != null) setUp(go); }
			catch { DestroyNow(go); throw; }
			finally { building = false; }
			Fill(go);
			if (go.activeInHierarchy)
				foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray()) Wake(m);
			return go;
		}

		/// Runs n steps: FixedUpdate and the physics (while time runs), Update, timers and
		/// coroutines, LateUpdate, OnGUI, then what was destroyed goes and a requested load happens.
		public static void Run(int steps = 1)
		{
			for (int i = 0; i < steps && !QuitRequested; i++)
			{
				Time.Advance();
				MonoBehaviour[] live = Live();
				foreach (MonoBehaviour m in live) if (!m.started && Alive(m)) { m.started = true; m.Receive("Start", null); }
				// Each step with a positive time scale gets exactly one FixedUpdate and one
				// physics pass in this stub, unlike Unity, whose fixed steps follow scaled time:
				// with 0.02 s frames and a time scale of 0.5, Unity runs FixedUpdate only every
				// other frame.
				if (Time.timeScale > 0)
				{
					foreach (MonoBehaviour m in Live()) if (m.started) m.Receive("FixedUpdate", null);
					Physics.Simulate();
				}
				foreach (MonoBehaviour m in Live()) if (m.started) m.Receive("Update", null);
				foreach (GameObject g in Objects.ToArray())
					if (g.activeInHierarchy)
						foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray()) if (m.awoken && !m.destroyed) m.RunTimers();
				foreach (MonoBehaviour m in Live()) if (m.started) m.Receive("LateUpdate", null);
				foreach (MonoBehaviour m in Live()) if (m.started) m.Receive("OnGUI", null);
				GUI.EndFrame();
				foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time).ToArray())
				{
					doomed.Remove(d);
					if (!d.Key.destroyed) DestroyNow(d.Key);
				}
				Input.EndFrame();
				if (pendingScene != null)
				{
					string scene = pendingScene;
					AsyncOperation op = pendingOperation;
					pendingScene = null;
					pendingOperation = null;
					Load(scene);
					if (op != null) op.isDone = true;
				}
			}
		}

		static MonoBehaviour[] Live()
		{
			return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
				.Where(Alive).ToArray();
		}
		static bool Alive(MonoBehaviour m) { return !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy; }

		static void Wake(MonoBehaviour m)
		{
			if (m.awoken || m.destroyed) return;
			m.awoken = true;
			m.Receive("Awake", null);
			if (m.enabled && !m.destroyed) m.Receive("OnEnable", null);
		}

		internal static void Added(Component c)
		{
			if (!building && c is MonoBehaviour && c.gameObject.activeInHierarchy) Wake((MonoBehaviour)c);
		}

		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
			{
				if (nowActive)
				{
					if (!m.awoken) { if (!building) Wake(m); }
					else if (m.enabled) m.Receive("OnEnable", null);
				}
				else if (m.awoken)
				{
					m.StopAllCoroutines();
					m.coroutines.Clear();
					if (m.enabled) m.Receive("OnDisable", null);
				}
			}
			foreach (Transform c in g.transform.children.ToArray())
				if (c.gameObject.activeSelf) ActiveChanged(c.gameObject, nowActive);
		}

		internal static void ScheduleDestroy(Object obj, float when) { doomed.Add(new KeyValuePair<Object, float>(obj, when)); }

		/// <summary>
		/// A destroyed script gets OnDestroy but never OnDisable in this stub, unlike Unity, which
		/// calls OnDisable first on an enabled script of an active object. This includes every
		/// script destroyed when Load clears the old scene.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			GameObject g = obj as GameObject;
			if (ReferenceEquals(g, null))
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) ((MonoBehaviour)c).Receive("OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
				if (m.awoken) m.Receive("OnDestroy", null);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			foreach (Component c in g.components) c.destroyed = true;
			g.destroyed = true;
			Objects.Remove(g);
		}

		/// Unity's Instantiate: the hierarchy is copied, references inside it point at the copies.
		internal static Object Clone(Object original)
		{
			if (!(original is GameObject) && !(original is Component))
			{
				Object o = (Object)CloneFields(original);
				o.name = original.name + "(Clone)";
				return o;
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool was = building;
			building = true;
			GameObject copy = Copy(source, map);
			building = was;
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				Remap(c, map);
			Transform st = source.transform;
			copy.transform.localPosition = st.position;
			copy.transform.localRotation = st.rotation;
			if (!building)
				foreach (MonoBehaviour m in map.Values.OfType<MonoBehaviour>().Where(m => m.gameObject.activeInHierarchy).ToArray()) Wake(m);
			return map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, true);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			Objects.Add(copy);
			foreach (Component c in source.components)
			{
				Component cc = (Component)CloneFields(c);
				if (cc is MonoBehaviour)
				{
					MonoBehaviour m = (MonoBehaviour)cc;
					m.awoken = m.started = false;
					m.coroutines = new List<Coroutine>();
					m.invokes = new List<KeyValuePair<float, string>>();
				}
				if (cc is Transform) ((Transform)cc).Detached();
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject cg = Copy(child.gameObject, map);
				cg.transform.AttachTo(copy.transform);
			}
			return copy;
		}

		static object CloneFields(object o)
		{
			return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
		}

		static IEnumerable<FieldInfo> Fields(Type t, Type stop)
		{
			for (; t != null && t != stop; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			if (c is Transform) return;
			foreach (FieldInfo f in Fields(c.GetType(), typeof(Component)))
			{
				object v = f.GetValue(c);
				Object target;
				if (v is Object && map.TryGetValue((Object)v, out target)) f.SetValue(c, target);
				else if (v is Array && !f.FieldType.IsPrimitive)
				{
					Array a = (Array)((Array)v).Clone();
					for (int i = 0; i < a.Length; i++)
					{
						Object e = a.GetValue(i) as Object;
						if (e != null && map.TryGetValue(e, out target)) a.SetValue(target, i);
					}
					f.SetValue(c, a);
				}
			}
		}

		static bool IsEngineType(Type t)
		{
			string asm = t.Assembly.GetName().Name;
			return (typeof(Object).IsAssignableFrom(t)) && (asm == "UnityEngine" || asm == "EZGUI");
		}

		/// What a scene holds but its builder left unset: every public field of a game script whose
		/// type is an engine or plug-in type gets a new object named after the field.
		public static void Fill(GameObject g)
		{
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
			{
				if (IsEngineType(m.GetType())) continue;
				foreach (FieldInfo f in m.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (f.IsInitOnly) continue;
					if (f.FieldType.IsArray && IsEngineType(f.FieldType.GetElementType()))
					{
						Array a = (Array)f.GetValue(m);
						if (a == null) continue;
						for (int i = 0; i < a.Length; i++)
							if ((Object)a.GetValue(i) == null) a.SetValue(Make(f.FieldType.GetElementType(), f.Name + i, g), i);
					}
					else if (IsEngineType(f.FieldType) && (Object)f.GetValue(m) == null)
						f.SetValue(m, Make(f.FieldType, f.Name, g));
				}
			}
		}

		static Object Make(Type type, string name, GameObject owner)
		{
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				Object o = (Object)Activator.CreateInstance(type, true);
				o.name = name;
				return o;
			}
			bool was = building;
			building = true;
			GameObject go = new GameObject(name);
			go.transform.AttachTo(owner.transform);
			building = was;
			if (type == typeof(GameObject)) return go;
			if (type == typeof(Transform)) return go.transform;
			if (type == typeof(Collider)) type = typeof(BoxCollider);
			Component c = go.AddComponent(type);
			return c;
		}

		/// What a touched control or the phone's platform does: the named method on that object.
		public static bool Deliver(string objectName, string method, string argument = null)
		{
			GameObject g = GameObject.Find(objectName) ?? Objects.FirstOrDefault(o => o.name == objectName);
			if (g == null) { Debug.Log("[engine] no object " + objectName); return false; }
			g.SendMessage(method, argument, SendMessageOptions.RequireReceiver);
			return true;
		}

		public static void Quit()
		{
			foreach (MonoBehaviour m in Live()) m.Receive("OnApplicationQuit", null);
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (value is string && type.IsEnum) return Enum.Parse(type, (string)value);
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		public static GameObject[] All { get { return Objects.ToArray(); } }
	}

}

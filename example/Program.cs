// The start: plays the engine's part. It holds what each scene holds (Scenes), loads "Logo",
// runs the frame loop and reads typed lines from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Start();
		Engine.Load("Logo");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			try { Command(line.Trim()); }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
		}
		if (!Engine.QuitRequested) Engine.Quit();
		Scenes.Stop();
	}

	/// One typed line: frames, tap, send, key, touch, click, type, add, show, prefs, quit, server, network, screen.
	public static void Command(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		switch (w[0])
		{
			case "frames": Engine.Run(int.Parse(w[1])); break;
			case "tap":
			case "send": Engine.Deliver(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); Engine.Run(1); break;
			case "key": Input.Hold((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true), w.Length > 2 ? int.Parse(w[2]) : 1); Engine.Run(w.Length > 2 ? int.Parse(w[2]) : 1); break;
			case "touch": Input.SetTouches(new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])), phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true) }); Engine.Run(1); break;
			case "click": GUI.Click(string.Join(" ", w.Skip(1))); Engine.Run(1); break;
			case "type":
				UITextField field = Find(w[1]).GetComponent<UITextField>();
				field.Text = string.Join(" ", w.Skip(2));
				field.Commit();
				break;
			case "add":
				Engine.Add(w[1], g => { foreach (string s in w.Skip(2).Where(s => s.Contains('='))) Set(g, s); },
					w.Skip(2).Where(s => !s.Contains('=')).Select(Scenes.Script).ToArray());
				break;
			case "show": Show(Find(w[1])); break;
			case "prefs": foreach (var p in PlayerPrefs.All) Console.WriteLine("  " + p.Key + " = " + p.Value); break;
			case "quit": Engine.Quit(); break;
			// The phone's side: the leaderboard server stopped, the network off or on, the screen
			// size (read as a scene loads).
			case "server": if (w[1] == "stop") Scenes.Stop(); break;
			case "network": Application.internetReachability = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; break;
			case "screen": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); break;
			default: Console.WriteLine("? frames N | tap OBJ METHOD [ARG] | send OBJ METHOD [ARG] | key KEY [N] | touch X Y PHASE | click TEXT | type FIELD TEXT | add OBJ SCRIPT... [field=VALUE]... | show OBJ | prefs | quit | server stop | network off|on | screen W H"); break;
		}
	}

	/// An add line's field=VALUE word: the first public field or property of that name on the new
	/// object's components or on the object itself (as its scene would give it).
	static void Set(GameObject g, string word)
	{
		string key = word.Substring(0, word.IndexOf('=')), value = word.Substring(word.IndexOf('=') + 1);
		foreach (object o in g.GetComponents<Component>().Cast<object>().Append(g))
		{
			MemberInfo m = o.GetType().GetMember(key, BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(x => x is FieldInfo || x is PropertyInfo && ((PropertyInfo)x).CanWrite);
			if (m is FieldInfo) ((FieldInfo)m).SetValue(o, Value(((FieldInfo)m).FieldType, value));
			else if (m is PropertyInfo) ((PropertyInfo)m).SetValue(o, Value(((PropertyInfo)m).PropertyType, value));
			if (m != null) return;
		}
		throw new Exception("no field " + key + " on " + g.name);
	}

	/// A typed value: an object by name (or its Transform or component), a list a,b for an array,
	/// x,y,z for a Vector3, time:value,... for an AnimationCurve, else a plain value.
	static object Value(Type t, string v)
	{
		CultureInfo c = CultureInfo.InvariantCulture;
		if (t.IsArray)
		{
			string[] parts = v.Split(',');
			Array a = Array.CreateInstance(t.GetElementType(), parts.Length);
			for (int i = 0; i < parts.Length; i++) a.SetValue(Value(t.GetElementType(), parts[i]), i);
			return a;
		}
		if (t == typeof(Vector3)) { float[] f = v.Split(',').Select(x => float.Parse(x, c)).ToArray(); return new Vector3(f[0], f[1], f[2]); }
		if (t == typeof(AnimationCurve))
			return new AnimationCurve(v.Split(',').Select(k => k.Split(':')).Select(k => new Keyframe(float.Parse(k[0], c), float.Parse(k[1], c))).ToArray());
		if (typeof(UnityEngine.Object).IsAssignableFrom(t))
		{
			GameObject o = Find(v);
			return t == typeof(GameObject) ? o : t == typeof(Transform) ? o.transform : (object)o.GetComponent(t) ?? throw new Exception("no " + t.Name + " on " + v);
		}
		return t.IsEnum ? Enum.Parse(t, v) : Convert.ChangeType(v, t, c);
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? Engine.All.FirstOrDefault(g => g.name == name) ?? throw new Exception("no object " + name);
	}

	/// An object's scripts' public state and its sprites' state.
	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + (g.activeInHierarchy ? "" : " (inactive)") + " at " + g.transform.position
			+ (g.transform.eulerAngles == Vector3.zero ? "" : " rotation " + g.transform.eulerAngles)
			+ (g.transform.localScale == Vector3.one ? "" : " scale " + g.transform.localScale));
		foreach (Component c in g.GetComponents<Component>())
		{
			if (c is Transform) continue;
			Console.WriteLine("  " + c.GetType().Name);
			MethodInfo hidden = c.GetType().GetMethod("IsHidden", Type.EmptyTypes);
			if (hidden != null) Console.WriteLine("    hidden = " + hidden.Invoke(c, null));
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				object v = m is FieldInfo ? ((FieldInfo)m).GetValue(c)
					: m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0 && ((PropertyInfo)m).CanRead ? ((PropertyInfo)m).GetValue(c) : null;
				if (v == null || v is Array) continue;
				Type t = v.GetType();
				if (t.IsPrimitive || t.IsEnum || v is string || v is Vector3 || v is UnityEngine.Object)
					Console.WriteLine("    " + m.Name + " = " + (v is UnityEngine.Object ? ((UnityEngine.Object)v).name : v));
			}
		}
	}
}

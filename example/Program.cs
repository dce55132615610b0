// The start: plays the engine's part. It holds what each scene holds (Scenes), loads "Logo",
// runs the frame loop and reads typed lines from standard input.
using System;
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

	/// One typed line: frames, tap, send, key, click, type, add, show, prefs, quit.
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
			case "click": GUI.Click(string.Join(" ", w.Skip(1))); Engine.Run(1); break;
			case "type":
				UITextField field = Find(w[1]).GetComponent<UITextField>();
				field.Text = string.Join(" ", w.Skip(2));
				field.Commit();
				break;
			case "add": Engine.Add(w[1], w.Skip(2).Select(Scenes.Script).ToArray()); break;
			case "show": Show(Find(w[1])); break;
			case "prefs": foreach (var p in PlayerPrefs.All) Console.WriteLine("  " + p.Key + " = " + p.Value); break;
			case "quit": Engine.Quit(); break;
			default: Console.WriteLine("? frames N | tap OBJ METHOD [ARG] | send OBJ METHOD [ARG] | key KEY [N] | click TEXT | type FIELD TEXT | add OBJ SCRIPT... | show OBJ | prefs | quit"); break;
		}
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? Engine.All.FirstOrDefault(g => g.name == name) ?? throw new Exception("no object " + name);
	}

	/// An object's scripts' public state and its sprites' state.
	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + (g.activeInHierarchy ? "" : " (inactive)") + " at " + g.transform.position);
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

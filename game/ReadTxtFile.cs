using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads a data file of Resources, one "key=value" a line. GetValue answers from the file read
/// last, and gives null for a missing key, so the callers' Parse throws.
/// </summary>
public static class ReadTxtFile {
	private static Dictionary<string, string> values = new Dictionary<string, string> ();

	public static void ReadFile (string name) {
		values.Clear ();
		TextAsset t = (TextAsset)Resources.Load (name);
		foreach (string line in t.text.Split ('\n')) {
			int i = line.IndexOf ('=');
			if (i > 0)
				values [line.Substring (0, i)] = line.Substring (i + 1);
		}
	}
	public static string GetValue (string key) {
		string value;
		values.TryGetValue (key, out value);
		return value;
	}
}

using System;
using System.IO;
using UnityEngine;

// The start as a test drives it: a fresh engine, its own PlayerPrefs folder, every scene the
// example holds, and the example's typed lines.
public abstract class Start : IDisposable
{
	protected Start()
	{
		Engine.PrefsFolder = Path.Combine(Path.GetTempPath(), "tank-tests-" + Guid.NewGuid().ToString("N"));
		Engine.Output = null;
		Scenes.Start();
		PauseGameController.GetInstance().SetIsPaused(false);
	}

	public void Dispose() { Scenes.Stop(); }

	/// Typed lines, as at the start's prompt.
	protected static void Type(params string[] lines)
	{
		foreach (string line in lines) Program.Command(line);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}

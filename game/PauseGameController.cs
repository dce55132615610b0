using UnityEngine;

/// <summary>
/// Plain singleton, not a component, so it outlives scene loads: the menu sets the level and the
/// play scenes read it back.
/// </summary>
public class PauseGameController {
	private static PauseGameController instance;
	private bool isPaused;
	private int currentLevel;

	public static PauseGameController GetInstance () {
		if (instance == null)
			instance = new PauseGameController ();
		return instance;
	}
	public bool GetIsPaused () {
		return isPaused;
	}
	public void SetIsPaused (bool paused) {
		isPaused = paused;
	}
	public int GetCurrentLevel () {
		return currentLevel;
	}
	public void SetCurrentLevel (int level) {
		currentLevel = level;
	}
	public void SetTimeScale (float scale) {
		Time.timeScale = scale;
	}
}

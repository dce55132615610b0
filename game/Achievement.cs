using UnityEngine;

/// <summary>
/// Totals of the achievements page, from PlayerPrefs.
/// </summary>
public static class Achievement {
	// PlayerPrefs ints: "KillEnm", "PopUse", "WuJingScore" (saved by PlayerMove in play), "Cost", "Crystal".

	public static int KillEnm () {
		return PlayerPrefs.GetInt ("KillEnm");
	}
	public static int WuJingScore () {
		return PlayerPrefs.GetInt ("WuJingScore");
	}
	// Crystals obtained: those still held plus those spent.
	public static int GetCrs () {
		return PlayerPrefs.GetInt ("Crystal") + PlayerPrefs.GetInt ("Cost");
	}
	public static int Cost () {
		return PlayerPrefs.GetInt ("Cost");
	}
	public static int PopUse () {
		return PlayerPrefs.GetInt ("PopUse");
	}
	// The leaderboard score: the page's totals added up.
	public static int ChengjiuScore () {
		return KillEnm () + WuJingScore () + GetCrs () + Cost () + PopUse ();
	}
}

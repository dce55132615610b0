// What each scene holds: the game's classes, the objects their scripts look up by name, tag or
// path, the shared references and the inspector data. The engine stand-in fills the rest.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static LeaderboardServer.Server leaderboard;
	/// Where the menu's leaderboard points: the stand-in server on this machine.
	public static string LeaderboardURL;

	public static void Start()
	{
		Engine.Reset();
		string players = Path.Combine(Engine.PrefsFolder, "players.json");
		Directory.CreateDirectory(Engine.PrefsFolder);
		if (!File.Exists(players)) File.Copy(Path.Combine(AppContext.BaseDirectory, "players.json"), players);
		leaderboard = LeaderboardServer.Server.Start(0, players);
		LeaderboardURL = "http://127.0.0.1:" + leaderboard.Port + "/?";
		Register();
	}

	public static void Stop()
	{
		if (leaderboard != null) leaderboard.Stop();
		leaderboard = null;
	}

	/// Every scene of the game, by the name the scripts load it by.
	public static void Register()
	{
		Engine.Register("Logo", () => Obj("Logo", null, typeof(Logo)));
		Engine.Register("loading", Loading);
		Engine.Register("UI", Menu);
		for (int i = 1; i <= 12; i++)
		{
			Engine.Register("play 1_" + i, Play);
			Engine.Register("play 2_" + i, Play);
		}
		Engine.Register("play Boss_1", Play);
		Engine.Register("play Boss_2", Play);
	}

	public static Type Script(string name)
	{
		return typeof(Logo).Assembly.GetType(name) ?? typeof(PackedSprite).Assembly.GetType(name)
			?? typeof(GameObject).Assembly.GetType("UnityEngine." + name) ?? throw new Exception("no script " + name);
	}

	/// A new object of the scene, under parent, with these scripts.
	public static GameObject Obj(string name, Transform parent, params Type[] scripts)
	{
		GameObject g = new GameObject(name, scripts);
		if (parent != null) g.transform.parent = parent;
		return g;
	}
	public static T Obj<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent, typeof(T)).GetComponent<T>();
	}

	static void Loading()
	{
		loading l = Obj<loading>("loading");
		l.LoadPic = Obj<PackedSprite>("LoadingPic");
		Obj("LoadingR", null, typeof(PackedSprite), typeof(LoadingRCtrl));
	}
}

using System;
using System.IO;
using System.Net.Http;
using System.Text;
using JsonFx.Json;
using Xunit;

// The rules of the leaderboard server that the leaderboard (J10) rests on. Each test has its own
// server on a free port with its own copy of the players.
public class LeaderboardTests : IDisposable
{
	static readonly HttpClient client = new HttpClient();
	readonly string data = Path.Combine(Directory.CreateTempSubdirectory().FullName, "players.json");
	LeaderboardServer.Server server;

	public LeaderboardTests()
	{
		File.Copy(Path.Combine(AppContext.BaseDirectory, "players.json"), data);
		server = LeaderboardServer.Server.Start(0, data);
	}

	public void Dispose()
	{
		server.Stop();
		Directory.Delete(Path.GetDirectoryName(data), true);
	}

	string Get(string query)
	{
		return client.GetStringAsync("http://127.0.0.1:" + server.Port + "/?" + query).Result;
	}

	Player[] Pull()
	{
		return JsonReader.Deserialize<Player[]>(Get("pull=1"));
	}

	[Fact]
	public void PullListsAtLeastFiftyPlayersBestFirst()
	{
		Player[] players = Pull();
		Assert.True(players.Length >= 50);
		for (int i = 1; i < players.Length; i++)
			Assert.True(players[i - 1].ScoreAchieve >= players[i].ScoreAchieve);
	}

	[Fact]
	public void RankIsThePlaceFromZeroOrAsksForAnUpload()
	{
		Assert.Equal("2", Get("name=" + Pull()[2].Name + "&rank=1"));
		Assert.Equal("请先上传", Get("name=Nobody&rank=1"));
	}

	[Fact]
	public void SigninAddsANewNicknameThenRefusesIt()
	{
		string name = HighScoreController.UrlEncode("坦克 王", Encoding.UTF8);
		Assert.Equal("1", Get("name=" + name + "&scoreachieve=100000&scoreendless=5&signin=1"));
		Assert.Equal("0", Get("name=" + name + "&scoreachieve=1&scoreendless=1&signin=1"));
		Player top = Pull()[0];
		Assert.Equal("坦克 王", top.Name);
		Assert.Equal(100000, top.ScoreAchieve);
		Assert.Equal(5, top.ScoreEndless);
	}

	[Fact]
	public void SigninZeroUpdatesTheScoresAndKeepsThem()
	{
		Player[] players = Pull();
		string last = players[players.Length - 1].Name;
		Assert.Equal("2", Get("name=" + last + "&scoreachieve=100000&scoreendless=7&signin=0"));
		server.Stop();
		server = LeaderboardServer.Server.Start(0, data);
		Assert.Equal("0", Get("name=" + last + "&rank=1"));
		Assert.Equal(7, Pull()[0].ScoreEndless);
		Assert.Equal(players.Length, Pull().Length);
	}
}

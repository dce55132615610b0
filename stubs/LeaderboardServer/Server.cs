// Stand-in for the game's leaderboard HTTP server, on 127.0.0.1 only. It answers the leaderboard's
// GETs: pull=1 (all players as JSON, best first), name=..&rank=1 (the player's place from 0, or
// 请先上传), name=..&scoreachieve=N&scoreendless=N&signin=1 (a new nickname: "1", or "0" if held)
// and the same with signin=0 (the player's scores set, added if new: "2"). The players are kept in a JSON file.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace LeaderboardServer
{
	public class Server
	{
		const string Header = "// Data of the stand-in for the game's leaderboard server: its players, best first.\n";

		class Player
		{
			public string Name { get; set; }
			public int ScoreAchieve { get; set; }
			public int ScoreEndless { get; set; }
		}

		readonly HttpListener listener = new HttpListener();
		readonly string dataFile;
		List<Player> players;

		public int Port { get; private set; }

		// Usage: LeaderboardServer [port [data file]]; the port defaults to 9090, the file to the one beside it.
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 9090;
			string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "players.json");
			Server server = Start(port, dataFile);
			Console.WriteLine("leaderboard server on http://127.0.0.1:" + server.Port + "/ with " + dataFile);
			Thread.Sleep(Timeout.Infinite);
		}

		// Port 0 takes a free one.
		public static Server Start(int port, string dataFile)
		{
			if (port == 0)
			{
				TcpListener free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				port = ((IPEndPoint)free.LocalEndpoint).Port;
				free.Stop();
			}
			return new Server(port, dataFile);
		}

		Server(int port, string dataFile)
		{
			Port = port;
			this.dataFile = dataFile;
			players = Ranked(JsonSerializer.Deserialize<List<Player>>(File.ReadAllText(dataFile),
				new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip }));
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		static List<Player> Ranked(IEnumerable<Player> list)
		{
			return list.OrderByDescending(p => p.ScoreAchieve).ThenByDescending(p => p.ScoreEndless).ToList();
		}

		void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; } // closed by Stop
				byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request.QueryString));
				context.Response.ContentType = "text/plain; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		string Answer(NameValueCollection query)
		{
			if (query["pull"] == "1")
				return JsonSerializer.Serialize(players);
			string name = query["name"];
			int place = players.FindIndex(p => p.Name == name);
			if (query["rank"] == "1")
				return place < 0 ? "请先上传" : place.ToString();
			string signin = query["signin"];
			if (signin != "0" && signin != "1")
				return "";
			if (place >= 0 && signin == "1")
				return "0";
			Player player = place >= 0 ? players[place] : new Player { Name = name };
			int achieve, endless;
			int.TryParse(query["scoreachieve"], out achieve);
			int.TryParse(query["scoreendless"], out endless);
			player.ScoreAchieve = achieve;
			player.ScoreEndless = endless;
			players = Ranked(place >= 0 ? players : players.Append(player));
			File.WriteAllText(dataFile, Header + JsonSerializer.Serialize(players));
			return signin == "1" ? "1" : "2";
		}
	}
}

// Stands in for the game's HTTP server (login, cloud saves, nicknames, tournament scores).
// Usage: dotnet run --project stubs/GameServer -- [--port 28879] [--bonus-fairy N] [--bonus-time N] [--bonus-to GAMECENTER_ID]
// Players, saves and scores are kept in memory. A given bonus goes with every known player's login while
// the server runs (or with the named gamecenter_id's logins alone).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Web;

class Player { public string Nick = ""; public string Save; }

static class Program
{
	static Dictionary<string, Player> players = new Dictionary<string, Player>();
	static Dictionary<string, int> scores = new Dictionary<string, int>();
	static int bonusFairy, bonusTime;
	static string bonusTo;
	static JsonSerializerOptions json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	static void Main(string[] args)
	{
		int port = 28879;
		for (int i = 0; i + 1 < args.Length; i += 2) {
			switch (args[i]) {
			case "--port": port = int.Parse(args[i + 1]); break;
			case "--bonus-fairy": bonusFairy = int.Parse(args[i + 1]); break;
			case "--bonus-time": bonusTime = int.Parse(args[i + 1]); break;
			case "--bonus-to": bonusTo = args[i + 1]; break;
			}
		}
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("GameServer listening on http://127.0.0.1:" + port + "/");
		while (true) {
			HttpListenerContext ctx = listener.GetContext();
			string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
			var form = HttpUtility.ParseQueryString(body);
			string path = ctx.Request.Url.AbsolutePath.Trim('/');
			string reply = ctx.Request.HttpMethod == "POST" ? Answer(path, form) : "ERROR";
			string fields = string.Join(" ", form.AllKeys.Select(k => k + "=" + Short(form[k])));
			Console.WriteLine(path + " " + fields + " -> " + Short(reply));
			byte[] bytes = Encoding.UTF8.GetBytes(reply);
			ctx.Response.ContentType = "text/plain; charset=utf-8";
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}
	}

	static string Short(string s) { return s != null && s.Length > 60 ? s.Substring(0, 60) + "..." : s; }

	static string Answer(string path, System.Collections.Specialized.NameValueCollection f)
	{
		string id = f["gamecenter_id"], nick = f["nickName"];
		Player p = null;
		if (!string.IsNullOrEmpty(id) && !players.TryGetValue(id, out p) && path != "login" && path != "restore") {
			players[id] = p = new Player();
		}
		switch (path) {
		case "login":
			if (string.IsNullOrEmpty(id)) return "ERROR";
			if (p == null) {
				players[id] = new Player();
				return "SAVEOK";
			}
			int fairy = 0, time = 0;
			if (bonusTo == null || bonusTo == id) {
				fairy = bonusFairy; time = bonusTime;
			}
			return JsonSerializer.Serialize(new[] { new { nickName = p.Nick, bonusFairyStone = fairy, bonusTimeStone = time } }, json);
		case "savedata":
			if (p == null || f["save_data"] == null) return "ERROR";
			p.Save = f["save_data"];
			return "SAVEOK";
		case "restore":
			if (string.IsNullOrEmpty(id)) return "ERROR";
			if (p == null || p.Save == null) return "NODATA";
			return JsonSerializer.Serialize(new[] { new { save_data = p.Save } }, json);
		case "nickname":
			if (p == null || string.IsNullOrEmpty(nick)) return "ERROR";
			if (players.Any(o => o.Value != p && o.Value.Nick == nick)) return "EXIST";
			p.Nick = nick;
			return nick;
		case "getuserscore":
			int score;
			if (string.IsNullOrEmpty(nick) || !int.TryParse(f["score"], out score)) return "ERROR";
			int best;
			scores[nick] = scores.TryGetValue(nick, out best) ? Math.Max(best, score) : score;
			return "OK";
		case "getuserrank":
			if (string.IsNullOrEmpty(nick)) return "ERROR";
			return "{\"rank\": " + (Board().FindIndex(s => s.Key == nick) + 1) + "}";
		case "getLeaderboard":
			return JsonSerializer.Serialize(Board().Select((s, i) => new { rank = i + 1, userId = s.Key, score = s.Value }), json);
		}
		return "ERROR";
	}

	static List<KeyValuePair<string, int>> Board()
	{
		return scores.OrderByDescending(s => s.Value).ThenBy(s => s.Key, StringComparer.Ordinal).ToList();
	}
}

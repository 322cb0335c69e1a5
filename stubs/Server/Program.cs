// Stand-in of the game's servers (token and leaderboard): a small HTTP program on 127.0.0.1 with its data in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using Query = System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>;

public static class GameServer
{
	class Score { public string Name; public string Mode; public long Value; public DateTime Time; }
	class Row { public string Name; public long Score; public DateTime Time; public int Order; public int Position; }
	class Fail : Exception { public int Status; public Fail(int status, string message) : base(message) { Status = status; } }

	static readonly object Gate = new object();
	static readonly Dictionary<string, int> Tokens = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
	static readonly HashSet<string> Players = new HashSet<string>();
	static readonly List<Score> Scores = new List<Score>();
	static readonly Dictionary<string, Dictionary<string, string>> Data = new Dictionary<string, Dictionary<string, string>>();
	static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
	static int nextToken = 1001;

	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8765;
		Start(port);
		Console.WriteLine("server stand-in listening on http://127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
	}

	public static HttpListener Start(int port)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Thread thread = new Thread(() => Serve(listener));
		thread.IsBackground = true;
		thread.Start();
		return listener;
	}

	static void Serve(HttpListener listener)
	{
		while (listener.IsListening)
		{
			try
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(_ => Handle(context));
			}
			catch (Exception)
			{
				return;
			}
		}
	}

	static void Handle(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		int status = 200;
		byte[] body;
		try
		{
			body = Answer(request);
		}
		catch (Exception e)
		{
			status = e is Fail fail ? fail.Status : 500;
			body = Simple("error", e.Message);
		}
		Console.WriteLine(request.HttpMethod + " " + request.RawUrl + " " + status);
		try
		{
			HttpListenerResponse response = context.Response;
			response.StatusCode = status;
			response.ContentType = "application/json";
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
			response.Close();
		}
		catch (Exception)
		{
		}
	}

	static byte[] Answer(HttpListenerRequest request)
	{
		string raw = request.RawUrl ?? "/";
		int mark = raw.IndexOf('?');
		string path = mark < 0 ? raw : raw.Substring(0, mark);
		Query q = ParseQuery(mark < 0 ? "" : raw.Substring(mark + 1));
		if (request.HttpMethod != "GET")
			throw new Fail(400, "only GET is served");
		lock (Gate)
		{
			switch (path)
			{
				case "/gameapp/tokenapi/email.php": return Token(q);
				case "/highscore/name": return PostName(q);
				case "/highscore/score": return PostScore(q);
				case "/highscore/data": return PostData(q);
				case "/highscore/rank": return Rank(q);
				case "/highscore/top": return Top(q);
				case "/highscore/datatop": return DataTop(q);
				default: throw new Fail(404, "unknown path " + path);
			}
		}
	}

	static byte[] Token(Query q)
	{
		string email = Need(q, "email");
		if (!Tokens.TryGetValue(email, out int token))
			Tokens[email] = token = nextToken++;
		return Simple("token", token.ToString(CultureInfo.InvariantCulture));
	}

	static byte[] PostName(Query q)
	{
		string name = Need(q, "name");
		Players.Add(name);
		return Simple("result", "ok");
	}

	static byte[] PostScore(Query q)
	{
		string name = Known(q);
		if (!long.TryParse(Get(q, "score"), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long value))
			throw new Fail(400, "bad score");
		string mode = Need(q, "mode");
		Scores.Add(new Score { Name = name, Mode = mode, Value = value, Time = DateTime.UtcNow });
		return Simple("result", "ok");
	}

	static byte[] PostData(Query q)
	{
		string name = Known(q);
		string key = name + "\n" + Need(q, "mode");
		if (!Data.TryGetValue(key, out Dictionary<string, string> data))
			Data[key] = data = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		foreach (KeyValuePair<string, string> pair in q)
			if (pair.Key != "name" && pair.Key != "mode" && pair.Key.Length > 0)
				data[pair.Key] = pair.Value;
		return Simple("result", "ok");
	}

	static byte[] Rank(Query q)
	{
		string name = Need(q, "name");
		string mode = Need(q, "mode");
		Row row = Ranking(mode, Actual(q)).FirstOrDefault(r => r.Name == name);
		if (row == null)
			throw new Fail(400, "no score for " + name);
		return Rows(new List<Row> { row }, mode);
	}

	static byte[] Top(Query q)
	{
		string mode = Need(q, "mode");
		return Rows(Ranking(mode, Actual(q)).Take(Max(q)), mode);
	}

	// The global top list of the mode, each row also with the asked data columns (empty where none was posted).
	static byte[] DataTop(Query q)
	{
		string mode = Need(q, "mode");
		string[] columns = (Get(q, "columns") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		List<Row> top = Ranking(mode, false).Take(Max(q)).ToList();
		List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
		foreach (Row row in top)
		{
			Data.TryGetValue(row.Name + "\n" + mode, out Dictionary<string, string> data);
			Dictionary<string, string> picked = new Dictionary<string, string>();
			foreach (string column in columns)
				picked[column] = data != null && data.TryGetValue(column, out string value) ? value : "";
			rows.Add(picked);
		}
		return Json(new { scores = ScoreRows(top, mode), rows });
	}

	// Each player's best score in the mode (the earliest one reaching it), highest first; ties: earlier best first.
	static List<Row> Ranking(string mode, bool actual)
	{
		DateTime since = actual ? DateTime.UtcNow.AddDays(-7) : DateTime.MinValue;
		Dictionary<string, Row> best = new Dictionary<string, Row>();
		for (int i = 0; i < Scores.Count; i++)
		{
			Score s = Scores[i];
			if (s.Mode != mode || s.Time < since)
				continue;
			if (!best.TryGetValue(s.Name, out Row row) || s.Value > row.Score)
				best[s.Name] = new Row { Name = s.Name, Score = s.Value, Time = s.Time, Order = i };
		}
		List<Row> rows = best.Values.OrderByDescending(r => r.Score).ThenBy(r => r.Order).ToList();
		for (int i = 0; i < rows.Count; i++)
			rows[i].Position = i + 1;
		return rows;
	}

	static byte[] Rows(IEnumerable<Row> rows, string mode)
	{
		return Json(new { scores = ScoreRows(rows, mode) });
	}

	static object ScoreRows(IEnumerable<Row> rows, string mode)
	{
		return rows.Select(r => new { position = r.Position, name = r.Name, mode, score = r.Score, date = r.Time.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) });
	}

	static bool Actual(Query q)
	{
		string period = Get(q, "period");
		if (string.IsNullOrEmpty(period) || period == "global")
			return false;
		if (period == "actual")
			return true;
		throw new Fail(400, "bad period " + period);
	}

	static int Max(Query q)
	{
		return int.TryParse(Get(q, "max"), NumberStyles.None, CultureInfo.InvariantCulture, out int max) && max > 0 ? max : 10;
	}

	static string Known(Query q)
	{
		string name = Need(q, "name");
		if (!Players.Contains(name))
			throw new Fail(400, "player " + name + " not posted");
		return name;
	}

	static string Need(Query q, string key)
	{
		string value = Get(q, key);
		if (string.IsNullOrEmpty(value))
			throw new Fail(400, key + " missing");
		return value;
	}

	static string Get(Query q, string key)
	{
		foreach (KeyValuePair<string, string> pair in q)
			if (pair.Key == key)
				return pair.Value;
		return null;
	}

	static Query ParseQuery(string query)
	{
		Query list = new Query();
		foreach (string part in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int eq = part.IndexOf('=');
			string key = eq < 0 ? part : part.Substring(0, eq);
			string value = eq < 0 ? "" : part.Substring(eq + 1);
			list.Add(new KeyValuePair<string, string>(Decode(key), Decode(value)));
		}
		return list;
	}

	static string Decode(string text)
	{
		return Uri.UnescapeDataString(text.Replace('+', ' '));
	}

	static byte[] Simple(string key, string value)
	{
		return Json(new Dictionary<string, string> { [key] = value });
	}

	static byte[] Json(object value)
	{
		return JsonSerializer.SerializeToUtf8Bytes(value, Options);
	}
}

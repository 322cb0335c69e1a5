// Replacement of the iXHighScore leaderboard plug-in: reads the server's JSON replies into score rows and custom data rows.
using System.Collections.Generic;
using LitJson;

public class Score
{
	public int position;
	public string pseudoname;
	public string mode;
	public int score;
	public string date;
}

public static class HighscoreTools
{
	public class CustomDataColumn
	{
		public string value;
	}

	public class CustomDataRow
	{
		public List<CustomDataColumn> CustomDataColumns = new List<CustomDataColumn>();
	}

	// A reply that is not a score list (an error, an acknowledgement) gives no rows.
	public static List<Score> getDataScoreTransform(string reply, int maxRows)
	{
		List<Score> scores = new List<Score>();
		JsonData rows = rowsOf(reply, "scores");
		for (int i = 0; rows != null && i < rows.Count && i < maxRows; i++)
		{
			scores.Add(new Score
			{
				position = int.Parse(rows[i]["position"].ToString()),
				pseudoname = rows[i]["name"].ToString(),
				mode = rows[i]["mode"].ToString(),
				score = int.Parse(rows[i]["score"].ToString()),
				date = rows[i]["date"].ToString()
			});
		}
		return scores;
	}

	public static List<CustomDataRow> getDataCustomTransform(string reply, List<string> columns)
	{
		List<CustomDataRow> result = new List<CustomDataRow>();
		JsonData rows = rowsOf(reply, "rows");
		for (int i = 0; rows != null && i < rows.Count; i++)
		{
			CustomDataRow row = new CustomDataRow();
			foreach (string column in columns)
			{
				row.CustomDataColumns.Add(new CustomDataColumn { value = rows[i].ContainsKey(column) ? rows[i][column].ToString() : string.Empty });
			}
			result.Add(row);
		}
		return result;
	}

	static JsonData rowsOf(string reply, string key)
	{
		try
		{
			JsonData data = JsonMapper.ToObject(reply);
			return data.IsObject && data.ContainsKey(key) && data[key].IsArray ? data[key] : null;
		}
		catch (JsonException)
		{
			return null;
		}
	}
}

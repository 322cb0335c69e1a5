// Replacement of the iXHighScore leaderboard plug-in: each call is one WWW request to the leaderboard server, its reply kept in sResultPostReturn and told to the listeners.
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public partial class iXHighScoreBinding : MonoBehaviour
{
	public string serverURL = "http://127.0.0.1:8765";
	public int iMaxTOP = 10;
	public string sResultPostReturn = string.Empty;
	// The request's name and the reply, or the error.
	public event System.Action<string, string> requestSucceeded;
	public event System.Action<string, string> requestFailed;
	bool lastRequestSucceeded;

	public IEnumerator postPlayerName(string name, string id, string lang, int n)
	{
		return send(nameof(postPlayerName), "name?name=" + WWW.EscapeURL(name) + "&id=" + WWW.EscapeURL(id) + "&lang=" + WWW.EscapeURL(lang) + "&n=" + n);
	}

	public IEnumerator postPlayerScore(string name, string score, string mode)
	{
		return send(nameof(postPlayerScore), "score?name=" + WWW.EscapeURL(name) + "&score=" + WWW.EscapeURL(score) + "&mode=" + WWW.EscapeURL(mode));
	}

	public IEnumerator postPlayerData(string name, string mode, Dictionary<string, string> data)
	{
		string query = "data?name=" + WWW.EscapeURL(name) + "&mode=" + WWW.EscapeURL(mode);
		foreach (KeyValuePair<string, string> kv in data)
		{
			query += "&" + WWW.EscapeURL(kv.Key) + "=" + WWW.EscapeURL(kv.Value);
		}
		return send(nameof(postPlayerData), query);
	}

	public IEnumerator getGlobalPlayerRank(string name, string mode)
	{
		return send(nameof(getGlobalPlayerRank), "rank?period=global&name=" + WWW.EscapeURL(name) + "&mode=" + WWW.EscapeURL(mode));
	}

	public IEnumerator getActualPlayerRank(string name, string mode)
	{
		return send(nameof(getActualPlayerRank), "rank?period=actual&name=" + WWW.EscapeURL(name) + "&mode=" + WWW.EscapeURL(mode));
	}

	public IEnumerator getGlobalTOPX(string mode)
	{
		return send(nameof(getGlobalTOPX), "top?period=global&max=" + iMaxTOP + "&mode=" + WWW.EscapeURL(mode));
	}

	public IEnumerator getActualTOPX(string mode)
	{
		return send(nameof(getActualTOPX), "top?period=actual&max=" + iMaxTOP + "&mode=" + WWW.EscapeURL(mode));
	}

	public IEnumerator getPlayerDataTopX(string name, string mode, List<string> columns)
	{
		return send(nameof(getPlayerDataTopX), "datatop?name=" + WWW.EscapeURL(name) + "&mode=" + WWW.EscapeURL(mode) + "&max=" + iMaxTOP + "&columns=" + WWW.EscapeURL(string.Join(",", columns)));
	}

	IEnumerator send(string request, string query)
	{
		WWW w = new WWW(serverURL + "/highscore/" + query);
		yield return w;
		lastRequestSucceeded = w.error == null;
		if (lastRequestSucceeded)
		{
			sResultPostReturn = w.text;
			if (requestSucceeded != null)
			{
				requestSucceeded(request, w.text);
			}
		}
		else
		{
			sResultPostReturn = errorOf(w);
			if (requestFailed != null)
			{
				requestFailed(request, sResultPostReturn);
			}
		}
	}

	// The server's own message when its reply carries one.
	static string errorOf(WWW w)
	{
		try
		{
			return JsonMapper.ToObject(w.text)["error"].ToString();
		}
		catch (System.Exception)
		{
			return w.error;
		}
	}
}

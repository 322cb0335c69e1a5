// Stand-in of the Facebook SDK (a sign-in service): one stand-in account that likes no page unless a test's own call says so.
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class FBResult
{
	public string Text;
	public string Error;
}

public static class FB
{
	public const string accountId = "100000000000001";
	public const string accountName = "Stand-in Player";
	static readonly HashSet<string> likedPages = new HashSet<string>();
	static readonly List<string> posts = new List<string>();
	static bool initialized;

	public static bool IsLoggedIn { get; private set; }

	public static void Init(Action onInitComplete)
	{
		initialized = true;
		Debug.Log("FB initialised");
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		if (!initialized)
		{
			callback(new FBResult { Error = "FB.Init has not been called" });
			return;
		}
		IsLoggedIn = true;
		Debug.Log("FB logged in as " + accountName + " for " + scope);
		callback(new FBResult { Text = me().ToJson() });
	}

	// "/me..." answers the account; "/me/likes/PAGE" lists PAGE only if the account likes it.
	public static void API(string query, Action<FBResult> callback)
	{
		if (!IsLoggedIn)
		{
			callback(new FBResult { Error = "not logged in" });
			return;
		}
		Debug.Log("FB API " + query);
		if (query.StartsWith("/me/likes/"))
		{
			string page = query.Substring("/me/likes/".Length);
			JsonData data = new JsonData();
			data.SetJsonType(JsonType.Array);
			if (likedPages.Contains(page))
			{
				JsonData row = new JsonData();
				row["id"] = page;
				data.Add(row);
			}
			JsonData reply = new JsonData();
			reply["data"] = data;
			callback(new FBResult { Text = reply.ToJson() });
		}
		else if (query.StartsWith("/me"))
		{
			callback(new FBResult { Text = me().ToJson() });
		}
		else
		{
			callback(new FBResult { Error = "unsupported query " + query });
		}
	}

	public static void Feed(string link, string linkCaption, Action<FBResult> callback)
	{
		if (!IsLoggedIn)
		{
			callback(new FBResult { Error = "not logged in" });
			return;
		}
		posts.Add(link + " " + linkCaption);
		string id = accountId + "_" + posts.Count;
		Debug.Log("FB feed post " + id + ": " + linkCaption + " " + link);
		JsonData reply = new JsonData();
		reply["id"] = id;
		callback(new FBResult { Text = reply.ToJson() });
	}

	// A new launch of the game is a new app run: it must init and log in again; the account's likes stay.
	public static void NewAppRun()
	{
		initialized = false;
		IsLoggedIn = false;
	}

	public static void Like(string pageId, bool liked)
	{
		if (liked)
		{
			likedPages.Add(pageId);
		}
		else
		{
			likedPages.Remove(pageId);
		}
	}

	static JsonData me()
	{
		JsonData account = new JsonData();
		account["id"] = accountId;
		account["name"] = accountName;
		return account;
	}
}

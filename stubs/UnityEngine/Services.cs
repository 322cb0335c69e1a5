// Engine stand-in (UnityEngine): time, screen, input, PlayerPrefs kept in a file, the application, the log and WWW over HTTP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host before each frame; presses and releases last one frame.
	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static bool held, down, up;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		/// <summary>
		/// Only button 0 is tracked, so buttons 1 and 2 always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			touches.Clear();
			touches.Add(new Touch { position = position, phase = phase });
		}

		public static void SetMouse(Vector3 position, bool pressed)
		{
			mousePosition = position;
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
		}

		internal static void endFrame()
		{
			touches.Clear();
			down = false;
			up = false;
		}
	}

	// Kept in a plain text file, one "type<TAB>key<TAB>value" line each, so a later launch keeps its data.
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		static string path;

		public static void Load(string file)
		{
			path = file;
			values.Clear();
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					string[] p = line.Split(new char[] { '\t' }, 3);
					values[p[1]] = p[0] == "int" ? (object)int.Parse(p[2], CultureInfo.InvariantCulture) : unescape(p[2]);
				}
			}
		}

		static void save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "int" : "string";
				lines.Add(type + "\t" + kv.Key + "\t" + kv.Value.ToString().Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r"));
			}
			if (path != null)
			{
				File.WriteAllLines(path, lines);
			}
		}

		// Reads back what save escaped, left to right: \\ \n \r.
		static string unescape(string text)
		{
			StringBuilder plain = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					c = text[++i];
					c = c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				plain.Append(c);
			}
			return plain.ToString();
		}

		public static IEnumerable<KeyValuePair<string, object>> all { get { return values; } }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			save();
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
			save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			save();
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		// The scene loads at the end of the frame; a name missing from the build list is logged and nothing loads.
		public static void LoadLevelAsync(string name)
		{
			Host.requestScene(name);
		}

		public static void OpenURL(string url)
		{
			// Only logs and opens nothing, unlike Unity, which hands the URL to the system's
			// browser.
			Debug.Log("open URL " + url);
		}

		public static void Quit()
		{
			Debug.Log("application quit");
			Host.quitRequested = true;
		}
	}

	public static class Debug
	{
		static void print(string kind, object message)
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:F2}] {1}{2}", Time.time, kind, message));
		}

		public static void Log(object message) { print("", message); }
		public static void LogWarning(object message) { print("warning: ", message); }
		public static void LogError(object message) { print("error: ", message); }
	}

	// An HTTP GET; the host waits for requests in flight before it resumes coroutines, so a reply comes within the frame.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		static readonly List<Task> pending = new List<Task>();
		readonly Task request;
		public string text = string.Empty;
		public string error;

		public WWW(string url)
		{
			Debug.Log("WWW GET " + url);
			request = fetch(url);
			pending.Add(request);
		}

		async Task fetch(string url)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				error = "Cannot resolve destination host";
				return;
			}
			try
			{
				HttpResponseMessage reply = await client.GetAsync(url).ConfigureAwait(false);
				text = await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!reply.IsSuccessStatusCode)
				{
					error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public bool isDone { get { return request.IsCompleted; } }

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}

		internal static void waitPending()
		{
			Task.WaitAll(pending.ToArray());
			pending.Clear();
		}
	}
}

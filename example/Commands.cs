// The engine's part: a touch screen as typed commands, one a line, stepping the player loop in 0.02 s frames (the commands are listed in the README).
using System;
using System.Globalization;
using UnityEngine;

public class Commands
{
	/// <summary>
	/// Sets the shared globals before anything is built. Scenes.server must be set first because
	/// the scene builders copy it into the high-score components when each scene is created.
	/// Register returns early if scenes are already listed. Time, the quit flag and reachability
	/// are reset, and prefs are loaded before scene 0, so whatever that scene reads from
	/// PlayerPrefs comes from the file.
	/// </summary>
	public Commands(string server, string prefsFile)
	{
		Scenes.server = server;
		Constants.postPlayerEmailURL = server + "/gameapp/tokenapi/email.php";
		Scenes.register();
		Time.time = 0f;
		Time.timeScale = 1f;
		Host.quitRequested = false;
		FB.NewAppRun();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		PlayerPrefs.Load(prefsFile);
		Host.LoadScene(Host.buildSettings[0]);
	}

	// Runs one command line; false once the game has quit.
	public bool Run(string line)
	{
		Console.WriteLine("> " + line);
		// A null separator splits on any whitespace, and RemoveEmptyEntries drops runs of it, so "
		// tap  ok  OnClick " gives ["tap", "ok", "OnClick"].
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// A bad command is reported and the loop goes on. Causes include a missing word (index out
		// of range), a number that does not parse, or an object that is not found. Frames already
		// stepped or messages already sent are not undone.
		try
		{
			if (w.Length > 0)
			{
				run(w, line);
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("cannot do that: " + e.Message);
		}
		// A blank line does nothing and still returns true. Only a quit ends the caller's loop.
		return !Host.quitRequested;
	}

	void run(string[] w, string line)
	{
		switch (w[0])
		{
			case "wait":
				// Seconds become a rounded frame count. With 0.02 s frames, "wait 0.5" steps 25
				// frames. With no argument it steps one frame, and zero or negative values step
				// none.
				frames(w.Length > 1 ? (int)Math.Round(number(w[1]) / Host.frameTime) : 1);
				break;
			case "tap":
				// The third word is the message name. Everything after it, with its spacing kept,
				// is passed as one string argument, or null if nothing follows.
				find(w[1]).SendMessage(w[2], w.Length > 3 ? rest(line, 3) : null);
				frames(1);
				break;
			case "type":
				typeInto(find(w[1]), rest(line, 2));
				break;
			case "fling":
				// The arguments are: from x, from y, to x, to y, seconds.
				fling(new Vector2(number(w[1]), number(w[2])), new Vector2(number(w[3]), number(w[4])), number(w[5]));
				break;
			case "click":
				// With two numbers the click lands at those screen coordinates. Otherwise it lands
				// where the main camera projects the named object. The button is held for one
				// frame and released on the next.
				Vector3 point = w.Length > 2 ? new Vector3(number(w[1]), number(w[2]), 0) : Camera.main.WorldToScreenPoint(find(w[1]).transform.position);
				Input.SetMouse(point, true);
				frames(1);
				Input.SetMouse(point, false);
				frames(1);
				break;
			case "enter":
			case "collide":
				contact(find(w[1]), find(w[2]), w[0] == "enter");
				break;
			case "track":
				// This looks up the name with GameObject.Find, which only sees active objects.
				// That is why an inactive target is reported as not active.
				GameObject target = GameObject.Find(w[1]);
				if (target == null)
				{
					throw new ArgumentException(w[1] + " is not an active target");
				}
				// Any word other than "found" sets NOT_FOUND.
				target.GetComponent<TrackableBehaviour>().SetStatus(w[2] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
				frames(1);
				break;
			case "pause":
			case "resume":
				Host.Broadcast("OnApplicationPause", w[0] == "pause");
				frames(1);
				break;
			case "online":
			case "offline":
				Application.internetReachability = w[0] == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
				break;
			case "gui":
				// Quotes at either end are stripped, so a label with spaces can be written in
				// quotes.
				GUI.Press(rest(line, 1).Trim('"'));
				frames(2);
				break;
			case "guitype":
				GUI.Type(int.Parse(w[1]), rest(line, 2));
				frames(1);
				break;
			case "scene":
				Application.LoadLevelAsync(w[1]);
				frames(2);
				break;
			case "show":
				// With a name, only that object's subtree is printed, with detail, and the break
				// skips the roots and GUI lines. Without a name, every active root is printed,
				// then the GUI lines from the last frame.
				Console.WriteLine("scene " + Host.buildSettings[Application.loadedLevel] + " at " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
				if (w.Length > 1)
				{
					show(find(w[1]).transform, 0, true);
					break;
				}
				foreach (GameObject go in Host.sceneObjects)
				{
					if (go.transform.parent == null && go.activeSelf)
					{
						show(go.transform, 0, false);
					}
				}
				GUI.lastFrame.ForEach(s => Console.WriteLine("gui " + s));
				break;
			case "prefs":
				foreach (var kv in PlayerPrefs.all)
				{
					Console.WriteLine(kv.Key + " = " + kv.Value);
				}
				break;
			case "quit":
				// The quit message is broadcast before the flag is set. Once it is set, frames()
				// stops stepping and Run returns false.
				Host.Broadcast("OnApplicationQuit");
				Host.quitRequested = true;
				break;
			default:
				throw new ArgumentException("unknown command " + w[0]);
		}
	}

	static float number(string s)
	{
		// The invariant culture makes "0.5" parse the same on every machine locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Drops the first `words` space- or tab-separated words and keeps the rest with its inner
	/// spacing. For rest("tap  ok OnClick hi  there", 3): first cut gives "ok OnClick hi  there",
	/// then "OnClick hi  there", then "hi  there". With too few words the result is empty.
	/// </summary>
	static string rest(string line, int words)
	{
		string s = line.Trim();
		for (int i = 0; i < words; i++)
		{
			int space = s.IndexOfAny(new[] { ' ', '\t' });
			s = space < 0 ? string.Empty : s.Substring(space).TrimStart();
		}
		return s;
	}

	static void frames(int count)
	{
		// Stops early if a stepped frame requests quit, so no frames run after the game has quit.
		for (int i = 0; i < count && !Host.quitRequested; i++)
		{
			Host.Step();
		}
	}

	// An object of the scene by name, active or not (an active one first), or by a path such as registrationPanel/nameLabel.
	public static GameObject find(string path)
	{
		string[] names = path.Split('/');
		GameObject found = null;
		foreach (GameObject go in Host.sceneObjects)
		{
			// The first active match wins. An inactive match is kept only until an active one
			// appears, and with none active the first one seen is used.
			if (go.name == names[0] && (found == null || go.activeInHierarchy && !found.activeInHierarchy))
			{
				found = go;
			}
		}
		// Later path segments are looked up only under the chosen first object. There is no retry
		// through other objects with the same first name, so a missing child throws.
		for (int i = 1; found != null && i < names.Length; i++)
		{
			Transform child = found.transform.FindChild(names[i]);
			found = child == null ? null : child.gameObject;
		}
		if (found == null)
		{
			throw new ArgumentException("no object " + path);
		}
		return found;
	}

	// An NGUI input is selected for a frame with the text in its label, then deselected; a plain label just gets the text.
	static void typeInto(GameObject go, string text)
	{
		UIInput input = go.GetComponent<UIInput>();
		if (input == null)
		{
			// If the object has neither UIInput nor UILabel, GetComponent returns null. The
			// resulting exception is reported by Run.
			go.GetComponent<UILabel>().text = text;
			frames(1);
			return;
		}
		// The input is selected for one frame with the new text in its label, then deselected for
		// one more. That makes two frames in all, against one for a plain label.
		input.isSelected = true;
		input.label.text = text;
		frames(1);
		input.isSelected = false;
		frames(1);
	}

	static void fling(Vector2 from, Vector2 to, float seconds)
	{
		// At least two frames, so Began and Ended fall on different frames. A 0.1 s fling at 0.02
		// s frames gives 5 touches at f = 0, 0.25, 0.5, 0.75 and 1. A 0 s fling still gives two.
		int count = Math.Max(2, (int)Math.Round(seconds / Host.frameTime));
		for (int i = 0; i < count; i++)
		{
			float f = i / (count - 1f);
			Input.SetTouch(new Vector2(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f), i == 0 ? TouchPhase.Began : i == count - 1 ? TouchPhase.Ended : TouchPhase.Moved);
			frames(1);
		}
	}

	static void contact(GameObject a, GameObject b, bool trigger)
	{
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		// Both objects need a collider and must be active in the hierarchy. Otherwise nothing is
		// sent.
		if (ca == null || cb == null || !a.activeInHierarchy || !b.activeInHierarchy)
		{
			throw new ArgumentException(a.name + " and " + b.name + " need active colliders to touch");
		}
		// Each side receives the other's collider, bare for a trigger or wrapped in a Collision.
		// One frame is then stepped.
		if (trigger)
		{
			a.SendMessage("OnTriggerEnter", cb);
			b.SendMessage("OnTriggerEnter", ca);
		}
		else
		{
			a.SendMessage("OnCollisionEnter", new Collision(cb));
			b.SendMessage("OnCollisionEnter", new Collision(ca));
		}
		frames(1);
	}

	// One line an object with what it shows; the children that are active too.
	static void show(Transform t, int depth, bool detail)
	{
		GameObject go = t.gameObject;
		// Each depth level adds two spaces of indent.
		string line = new string(' ', 2 * depth) + go.name + (go.activeInHierarchy ? "" : " (inactive)");
		UILabel label = go.GetComponent<UILabel>();
		UISprite sprite = go.GetComponent<UISprite>();
		GUIText text = go.GetComponent<GUIText>();
		UICenterOnChild centre = go.GetComponent<UICenterOnChild>();
		if (label)
		{
			line += " label \"" + label.text + "\"";
		}
		if (sprite)
		{
			// The colour is printed only when some channel is below 1, that is, when the sprite is
			// tinted away from white.
			line += " sprite " + sprite.spriteName + (sprite.color.r < 1 || sprite.color.g < 1 || sprite.color.b < 1 ? " " + sprite.color : "");
		}
		if (text)
		{
			line += " text \"" + text.text + "\"";
		}
		if (centre && centre.centeredObject)
		{
			line += " centred on " + centre.centeredObject.name;
		}
		// GetComponentsInChildren(true) includes inactive descendants. Only renderers on this
		// object itself are used, so "hidden" and the textures describe this object alone.
		foreach (Renderer r in go.GetComponentsInChildren<Renderer>(true))
		{
			if (r.gameObject == go)
			{
				line += r.enabled ? "" : " (hidden)";
				foreach (Material m in r.materials)
				{
					foreach (var kv in m.textures)
					{
						line += " texture " + kv.Key + " " + (kv.Value == null ? "none" : kv.Value.name);
					}
				}
			}
		}
		// Position, scale and rotation are added only for the object named in "show name", not for
		// its children.
		if (detail && depth == 0)
		{
			line += " at " + t.position + " scale " + t.localScale + " rotation " + t.rotation.eulerAngles;
		}
		Console.WriteLine(line);
		// Children that are inactive themselves are skipped with their whole subtree. A child
		// active itself under an inactive parent is still printed, marked inactive.
		for (int i = 0; i < t.childCount; i++)
		{
			if (t.GetChild(i).gameObject.activeSelf)
			{
				show(t.GetChild(i), depth + 1, detail);
			}
		}
	}
}

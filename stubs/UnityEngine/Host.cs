// Engine stand-in (UnityEngine): the part a host program drives, build list, scene loading, the player loop, messages, invokes and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static float frameTime = 0.02f;
		public static bool quitRequested;
		public static readonly List<string> buildSettings = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		static string pendingScene;
		static int frame;

		internal sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float rate;
		}

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object waitFor;
			public float resumeAt;
			public int yieldedAt;
			public Coroutine handle = new Coroutine();
		}

		public static IList<GameObject> sceneObjects
		{
			get { return objects; }
		}

		public static void AddScene(string name, Action build)
		{
			buildSettings.Add(name);
			builders[name] = build;
		}

		internal static void requestScene(string name)
		{
			if (!builders.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingScene = name;
		}

		// Destroys every object of the old scene without messages (statics are kept), builds the new one, then wakes its active objects.
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects)
			{
				markDestroyed(go);
			}
			objects.Clear();
			toDestroy.Clear();
			invokes.Clear();
			routines.Clear();
			pendingScene = null;
			Application.loadedLevel = buildSettings.IndexOf(name);
			Debug.Log("scene " + name + " loaded");
			building = true;
			try
			{
				builders[name]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.FindAll(g => g.activeInHierarchy && !g.isPrefab))
			{
				if (go.activeInHierarchy)
				{
					wake(go);
				}
			}
		}

		// Keeps a built object as an asset: outside the scene, never updated nor found, cloned by Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
			{
				Prefab(child.gameObject);
			}
			return go;
		}

		static void wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed)
				{
					MonoBehaviour mb = (MonoBehaviour)c;
					if (!mb.awakened)
					{
						mb.awakened = true;
						call(mb, "Awake");
					}
					if (mb.enabled && go.activeInHierarchy)
					{
						call(mb, "OnEnable");
					}
				}
				else if (c is AudioSource && ((AudioSource)c).playOnAwake)
				{
					((AudioSource)c).Play();
				}
				else if (c is Animation && ((Animation)c).playAutomatically)
				{
					((Animation)c).Play(((Animation)c).clip.name);
				}
			}
		}

		static bool live(GameObject go)
		{
			return !building && !go.isPrefab && !go.destroyed;
		}

		internal static void awaken(Component c)
		{
			if (live(c.gameObject) && c.gameObject.activeInHierarchy && c is MonoBehaviour)
			{
				MonoBehaviour mb = (MonoBehaviour)c;
				mb.awakened = true;
				call(mb, "Awake");
				call(mb, "OnEnable");
			}
		}

		// Awake and OnEnable when a subtree becomes active, parents first; OnDisable and an end to its coroutines when it goes inactive.
		internal static void activeChanged(GameObject go, bool was)
		{
			if (!live(go) || go.activeInHierarchy == was)
			{
				return;
			}
			List<GameObject> subtree = new List<GameObject>();
			gather(go.transform, subtree);
			foreach (GameObject g in subtree)
			{
				if (was)
				{
					routines.RemoveAll(r => r.owner.gameObject == g);
					foreach (Component c in g.components.ToArray())
					{
						if (c is MonoBehaviour && ((MonoBehaviour)c).awakened && ((MonoBehaviour)c).enabled)
						{
							call((MonoBehaviour)c, "OnDisable");
						}
					}
				}
				else if (g.activeInHierarchy)
				{
					wake(g);
				}
			}
		}

		static void gather(Transform t, List<GameObject> into)
		{
			into.Add(t.gameObject);
			foreach (Transform child in t.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					gather(child, into);
				}
			}
		}

		internal static void enabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb != null && mb.awakened && live(b.gameObject) && b.gameObject.activeInHierarchy)
			{
				call(mb, mb.enabled ? "OnEnable" : "OnDisable");
			}
		}

		internal static void destroyLater(Object o)
		{
			toDestroy.Add(o);
		}

		static void markDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
			}
			foreach (Transform child in go.transform.children)
			{
				markDestroyed(child.gameObject);
			}
		}

		/// <summary>
		/// Destroyed objects and components get no OnDisable or OnDestroy in this stub, unlike
		/// Unity, which sends OnDisable to enabled active scripts and OnDestroy to awakened ones
		/// before removing them.
		/// </summary>
		static void flushDestroyed()
		{
			foreach (Object o in toDestroy.ToArray())
			{
				if (o is GameObject)
				{
					GameObject go = (GameObject)o;
					markDestroyed(go);
					go.transform.setParent(null);
				}
				else if (o is Component)
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
				}
			}
			toDestroy.Clear();
			objects.RemoveAll(go => go.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
		}

		// Clones a game object with its children and components; references inside the copied tree point at the copies.
		internal static GameObject instantiate(GameObject original, Vector3? position)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = copyTree(original, map);
			copy.name = original.name + "(Clone)";
			if (position.HasValue)
			{
				copy.transform.localPosition = position.Value;
			}
			foreach (Object o in map.Values)
			{
				if (o is Component)
				{
					for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
					{
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							Object value = f.GetValue(o) as Object;
							if (!ReferenceEquals(value, null) && map.ContainsKey(value))
							{
								f.SetValue(o, map[value]);
							}
						}
					}
				}
			}
			if (live(copy) && copy.activeInHierarchy)
			{
				List<GameObject> subtree = new List<GameObject>();
				gather(copy.transform, subtree);
				subtree.ForEach(wake);
			}
			return copy;
		}

		static GameObject copyTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.activeSelfValue = original.activeSelfValue;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			map[original] = copy;
			map[original.transform] = copy.transform;
			MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (Component c in original.components)
			{
				if (!(c is Transform))
				{
					// MemberwiseClone copies every field, private and non-serialized ones
					// included, whereas Unity's Instantiate copies only serialized fields and
					// leaves the others as a fresh instance sets them.
					Component cc = (Component)memberwise.Invoke(c, null);
					if (cc is MonoBehaviour)
					{
						((MonoBehaviour)cc).awakened = false;
						((MonoBehaviour)cc).started = false;
					}
					copy.attach(cc);
					map[c] = cc;
				}
			}
			foreach (Transform child in original.transform.children)
			{
				copyTree(child.gameObject, map).transform.setParent(copy.transform);
			}
			return copy;
		}

		static MethodInfo find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
				{
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (candidate.Name == name && candidate.GetParameters().Length <= 1)
						{
							m = candidate;
							break;
						}
					}
				}
				methods[key] = m;
			}
			return m;
		}

		internal static bool has(MonoBehaviour mb, string name)
		{
			return find(mb.GetType(), name) != null;
		}

		// Calls a message by name, public or private; an exception is logged and the game goes on, as in Unity.
		internal static void call(MonoBehaviour mb, string name, object value = null)
		{
			MethodInfo m = find(mb.GetType(), name);
			if (m == null)
			{
				return;
			}
			ParameterInfo[] p = m.GetParameters();
			object[] args = new object[p.Length];
			if (p.Length == 1)
			{
				args[0] = value is string && p[0].ParameterType != typeof(string) ? Convert.ChangeType(value, p[0].ParameterType) : value;
			}
			try
			{
				m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				logException(e.InnerException);
			}
		}

		static void logException(Exception e)
		{
			string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + where);
		}

		public static void Broadcast(string name, object value = null)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					go.SendMessage(name, value);
				}
			}
		}

		internal static void invoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			if (!has(owner, method))
			{
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + delay, rate = rate });
		}

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			resume(r);
			return r.handle;
		}

		static void resume(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				logException(e);
				more = false;
			}
			if (!more)
			{
				r.handle.done = true;
				routines.Remove(r);
				return;
			}
			r.waitFor = r.body.Current;
			r.yieldedAt = frame;
			if (r.waitFor is WaitForSeconds)
			{
				r.resumeAt = Time.time + ((WaitForSeconds)r.waitFor).seconds;
			}
		}

		static bool ready(Routine r)
		{
			if (r.waitFor is WaitForSeconds)
			{
				return Time.time >= r.resumeAt;
			}
			if (r.waitFor is WWW)
			{
				return ((WWW)r.waitFor).isDone;
			}
			if (r.waitFor is Coroutine)
			{
				return ((Coroutine)r.waitFor).done;
			}
			// Any other yielded value, such as Unity's WaitForEndOfFrame, waits here until the
			// next frame; Unity resumes WaitForEndOfFrame at the end of the same frame.
			return frame > r.yieldedAt;
		}

		static List<MonoBehaviour> behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components.ToArray())
					{
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed)
						{
							all.Add((MonoBehaviour)c);
						}
					}
				}
			}
			return all;
		}

		static void message(string name)
		{
			foreach (MonoBehaviour mb in behaviours())
			{
				if (!mb.started)
				{
					mb.started = true;
					// Start runs here just before that script's own first message, so one script's
					// Start can come after another script's FixedUpdate; Unity runs every pending
					// Start before any FixedUpdate or Update of that frame.
					call(mb, "Start");
				}
				if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
				{
					call(mb, name);
				}
			}
		}

		// One frame of the player loop: FixedUpdate (not at time scale 0), Update, invokes, coroutines, animations, OnGUI, then destroys and a pending scene load.
		public static void Step()
		{
			frame++;
			// deltaTime is the fixed frameTime scaled by timeScale, for example 0.02 at scale 1,
			// rather than measured wall-clock time as in Unity.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			if (Time.timeScale > 0)
			{
				// FixedUpdate runs exactly once per frame in this stub, whereas Unity runs it as
				// many times as fixed timesteps fit into the elapsed time, which can be zero.
				message("FixedUpdate");
			}
			message("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner.destroyed)
				{
					invokes.Remove(i);
				}
				else if (Time.time >= i.due && invokes.Contains(i))
				{
					if (i.rate < 0)
					{
						invokes.Remove(i);
					}
					else
					{
						i.due += i.rate;
					}
					call(i.owner, i.method);
				}
			}
			WWW.waitPending();
			foreach (Routine r in routines.ToArray())
			{
				if (routines.Contains(r) && ready(r))
				{
					resume(r);
				}
			}
			foreach (GameObject go in objects.ToArray())
			{
				Animation a = go.GetComponent<Animation>();
				if (a && go.activeInHierarchy)
				{
					a.advance(Time.deltaTime);
				}
			}
			GUI.beginFrame();
			message("OnGUI");
			GUI.endFrame();
			Input.endFrame();
			flushDestroyed();
			if (pendingScene != null)
			{
				LoadScene(pendingScene);
			}
		}
	}
}

// Engine stand-in (UnityEngine): plain rendering, animation, sound and immediate-mode GUI; each play is logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			name = width + "x" + height;
		}
	}

	public class Font : Object { }
	public class GUISkin : Object { }

	public class Material : Object
	{
		public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material(string name)
		{
			this.name = name;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		public void SetTexture(int propertyId, Texture texture)
		{
			// The id is stored under its own "#"-prefixed key, so a texture set by id and one set
			// by the property's name never meet. In Unity, an id from Shader.PropertyToID
			// addresses the same property as its name.
			SetTexture("#" + propertyId, texture);
		}
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = new Material[0];

		public Material material
		{
			// The material and sharedMaterial getters both return the same first entry, and they
			// throw when the array is empty. In Unity, reading material gives this renderer its
			// own copy, and sharedMaterial returns the shared one.
			get { return materials[0]; }
			set { materials = new Material[] { value }; }
		}

		public Material sharedMaterial
		{
			get { return material; }
			set { material = value; }
		}

		public Material[] sharedMaterials
		{
			get { return materials; }
			set { materials = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class MeshFilter : Component { }
	public class ParticleSystem : Component { }

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	// Plain: a source plays its clip until stopped.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("sound " + clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("sound " + clip.name);
		}
	}

	public class AnimationClip : Object
	{
		public readonly float length;

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
		internal float time;
		internal AnimationClip clip;
	}

	// Play runs a clip for its length at its state's speed; speed 0 holds it where it is.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;

		public void AddClip(AnimationClip added, string newName)
		{
			states[newName] = new AnimationState { clip = added };
			if (clip == null)
			{
				clip = added;
			}
		}

		public AnimationState this[string stateName]
		{
			get { return states[stateName]; }
		}

		public bool isPlaying { get { return playing != null; } }

		public void Play(string stateName)
		{
			if (!states.ContainsKey(stateName))
			{
				Debug.LogWarning("The animation state " + stateName + " could not be played because it couldn't be found!");
				return;
			}
			playing = states[stateName];
			playing.time = 0;
			Debug.Log("animation " + stateName + " on " + name);
		}

		internal void advance(float deltaTime)
		{
			if (playing != null)
			{
				playing.time += deltaTime * playing.speed;
				if (playing.time >= playing.clip.length)
				{
					playing = null;
				}
			}
		}
	}

	public class Animator : Behaviour
	{
		public void Play(string stateName)
		{
			// In this stub, Play only logs and changes no state, unlike Unity's Animator, which
			// switches to the named state.
			Debug.Log("animator " + stateName + " on " + name);
		}
	}

	// Immediate mode: a button is true in the frame the host presses its label; a text field returns what the host typed into it, fields counted in drawing order.
	public static class GUI
	{
		public static GUISkin skin;
		public static List<string> lastFrame = new List<string>();
		static List<string> drawn = new List<string>();
		static string pressed;
		static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
		static int fields;
		static string indent = string.Empty;

		public static void Press(string label)
		{
			pressed = label;
		}

		public static void Type(int field, string text)
		{
			typed[field] = text;
		}

		internal static void beginFrame()
		{
			drawn = new List<string>();
			fields = 0;
			indent = string.Empty;
		}

		internal static void endFrame()
		{
			lastFrame = drawn;
			pressed = null;
			typed.Clear();
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add(indent + "[" + text + "]");
			return text == pressed;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			string value;
			if (typed.TryGetValue(fields, out value))
			{
				text = value.Length > maxLength ? value.Substring(0, maxLength) : value;
			}
			drawn.Add(indent + "field " + fields++ + ": " + text);
			return text;
		}

		public static void Label(Rect position, string text)
		{
			drawn.Add(indent + text);
		}

		public static void Box(Rect position, string text)
		{
			drawn.Add(indent + text);
		}

		public static string TextArea(Rect position, string text)
		{
			drawn.Add(indent + text);
			return text;
		}

		// What is drawn inside a scroll view is shown indented.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			indent += "  ";
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			indent = indent.Substring(2);
		}
	}
}

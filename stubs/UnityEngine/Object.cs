// Engine stand-in (UnityEngine): objects, game objects, components, transforms and behaviours, as Unity shapes them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool isNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		// A destroyed object compares equal to null and converts to false, as in Unity.
		public static implicit operator bool(Object o)
		{
			return !isNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (isNull(a) || isNull(b))
			{
				return isNull(a) && isNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object ? this == (Object)other : other == null && isNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// This gives the bare name, unlike Unity, which appends the type in parentheses.
			return name;
		}

		public static void Destroy(Object o)
		{
			if (o)
			{
				Host.destroyLater(o);
			}
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here, and any other Object throws on the cast. Unity
			// can also instantiate a component, which clones its game object and returns the
			// copy's component.
			return Host.instantiate((GameObject)original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Host.instantiate((GameObject)original, position);
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.objects)
			{
				if (go.activeInHierarchy)
				{
					Component c = go.GetComponent(type);
					if (c)
					{
						return c;
					}
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isPrefab;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			attach(transform);
			Host.objects.Add(this);
		}

		internal void attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelfValue = value;
			Host.activeChanged(this, was);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		// Searches this object and its children, depth first; only active objects count, as in Unity.
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>(false);
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			collect(transform, includeInactive, found);
			return found.ToArray();
		}

		static void collect<T>(Transform t, bool includeInactive, List<T> found) where T : Component
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in t.gameObject.components)
			{
				if (!c.destroyed && c is T)
				{
					found.Add((T)c);
				}
			}
			foreach (Transform child in t.children)
			{
				collect(child, includeInactive, found);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			attach(c);
			Host.awaken(c);
			return c;
		}

		// Reaches the object whether it is active or not; a string argument is converted to the method's parameter type.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed)
				{
					Host.call((MonoBehaviour)c, methodName, value);
				}
			}
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// The first active object of that name, in creation order.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag { get { return owner.tag; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return owner.GetComponentsInChildren<T>(includeInactive); }

		public Rigidbody rigidbody { get { return owner.GetComponent<Rigidbody>(); } }
		public Animation animation { get { return owner.GetComponent<Animation>(); } }
		public Camera camera { get { return owner.GetComponent<Camera>(); } }
		public Collider collider { get { return owner.GetComponent<Collider>(); } }
	}

	public class Transform : Component
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		// Plain: a world position is the parent's plus the local one; rotation and scale are not composed.
		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
			set { localPosition = parentValue == null ? value : value - parentValue.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 world = position;
				bool was = gameObject.activeInHierarchy;
				setParent(value);
				position = world;
				Host.activeChanged(gameObject, was);
			}
		}

		internal void setParent(Transform value)
		{
			if (parentValue != null)
			{
				parentValue.children.Remove(this);
			}
			parentValue = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string childName)
		{
			// This looks only at direct children by exact name, so a path with slashes finds
			// nothing. Unity's lookup by child name also accepts such paths.
			return children.Find(c => c.name == childName);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			rotation = Quaternion.Euler(rotation.eulerAngles + eulerAngles);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			rotation = Quaternion.Euler(new Vector3(pitch, yaw, 0));
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue != value)
				{
					enabledValue = value;
					Host.enabledChanged(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awakened;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Host.invoke(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.startCoroutine(this, routine);
		}
	}

	public sealed class Coroutine
	{
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class HideInInspector : Attribute { }
	public sealed class SerializeField : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component, unlike Unity, which
		/// adds the required component automatically.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}

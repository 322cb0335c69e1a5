// Replacement of the NGUI user-interface kit: the widgets, layout, tweens and tools the game calls, plain.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	public static void SetActive(GameObject go, bool state)
	{
		if (go)
		{
			go.SetActive(state);
		}
	}

	/// <summary>
	/// Only the parent and the position are set in this stub; NGUI's AddChild also resets the
	/// child's rotation to identity and its scale to one, and gives it the parent's layer.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	public static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}

	public static T FindInParents<T>(Transform trans) where T : Component
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if (found)
			{
				return found;
			}
		}
		return null;
	}

	public static void PlaySound(AudioClip clip)
	{
		PlaySound(clip, 1f);
	}

	/// <summary>
	/// This stub only logs, and it reads clip.name, so a null clip throws; NGUI plays the clip
	/// through an AudioSource and skips a null clip or a near-zero volume.
	/// </summary>
	public static void PlaySound(AudioClip clip, float volume)
	{
		Debug.Log("sound " + clip.name + " at volume " + volume * soundVolume);
	}
}

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Center }

	public Color color = new Color(1, 1, 1, 1);
	public int width = 100;
	public int height = 100;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

// Lays its children out in a row or a column, cellWidth apart, around its pivot.
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic }

	public Arrangement arrangement;
	public Sorting sorting;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public float cellWidth = 200f;

	public void Reposition()
	{
		System.Collections.Generic.List<Transform> children = new System.Collections.Generic.List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			children.Add(transform.GetChild(i));
		}
		if (sorting == Sorting.Alphabetic)
		{
			children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		}
		float start = pivot == UIWidget.Pivot.Center ? -cellWidth * (children.Count - 1) / 2f : 0f;
		for (int i = 0; i < children.Count; i++)
		{
			float offset = start + cellWidth * i;
			// Vertical layouts are also spaced by cellWidth here, since this stub has no
			// cellHeight, which NGUI's UIGrid uses for that direction.
			children[i].localPosition = arrangement == Arrangement.Horizontal ? new Vector3(offset, 0, 0) : new Vector3(0, -offset, 0);
		}
	}
}

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
}

public class UIScrollView : MonoBehaviour
{
	// Brings the content back to its start.
	public void ResetPosition()
	{
		transform.localPosition = Vector3.zero;
	}
}

// Centres the scroll view on one of its children.
public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;

	// On enable it centres on the nearest child: the one it was centred on, else the first.
	void OnEnable()
	{
		if (transform.childCount > 0)
		{
			CenterOn(centeredObject ? centeredObject.transform : transform.GetChild(0));
		}
	}

	public void CenterOn(Transform target)
	{
		centeredObject = target.gameObject;
		transform.localPosition = Vector3.zero - target.localPosition;
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public bool isSelected;
}

// Moves a value from "from" to "to" over duration; at the end it sends callWhenFinished to eventReceiver.
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseOut }

	public Method method = Method.Linear;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public float duration = 1f;
	float elapsed;

	protected abstract void apply(float factor);

	protected static T begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
		{
			tween = go.AddComponent<T>();
		}
		tween.duration = duration;
		tween.elapsed = 0f;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Min(1f, elapsed / duration) : 1f;
		if (method == Method.EaseOut)
		{
			// This stub uses a quadratic ease-out; NGUI's EaseOut follows a sine curve, so values
			// between the ends differ slightly.
			t = 1f - (1f - t) * (1f - t);
		}
		apply(t);
		if (elapsed >= duration)
		{
			enabled = false;
			if (!string.IsNullOrEmpty(callWhenFinished) && eventReceiver)
			{
				eventReceiver.SendMessage(callWhenFinished);
			}
		}
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}

	protected override void apply(float factor)
	{
		transform.localPosition = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}

	protected override void apply(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public class TweenAlpha : UITweener
{
	public float from, to;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = begin<TweenAlpha>(go, duration);
		tween.from = go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		return tween;
	}

	protected override void apply(float factor)
	{
		GetComponent<UIWidget>().alpha = from + (to - from) * factor;
	}
}

// Stand-in of the Vuforia AR kit: the behaviours the game subclasses, and trackables whose status the host changes.
using System.Collections.Generic;
using UnityEngine;

public static class QCARRuntimeUtilities
{
	// The stand-in tracker always runs.
	public static bool IsQCAREnabled()
	{
		return true;
	}
}

public interface ITrackableEventHandler
{
	void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class TrackableBehaviour : MonoBehaviour
{
	/// <summary>
	/// Only three states here; Vuforia's own Status enum also has others, such as UNKNOWN, so
	/// handlers in this stub never receive them.
	/// </summary>
	public enum Status { NOT_FOUND, DETECTED, TRACKED }

	public string TrackableName;
	Status status = Status.NOT_FOUND;
	readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

	public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
	{
		handlers.Add(handler);
	}

	// The host's camera: every registered handler hears the change.
	public void SetStatus(Status newStatus)
	{
		Status previous = status;
		status = newStatus;
		foreach (ITrackableEventHandler handler in handlers.ToArray())
		{
			handler.OnTrackableStateChanged(previous, newStatus);
		}
	}
}

public class WireframeBehaviour : MonoBehaviour { }

public abstract class KeepAliveAbstractBehaviour : MonoBehaviour { }
public abstract class MarkerAbstractBehaviour : MonoBehaviour { }
public abstract class MultiTargetAbstractBehaviour : MonoBehaviour { }
public abstract class PropAbstractBehaviour : MonoBehaviour { }
public abstract class SetBGCameraLayerAbstractBehaviour : MonoBehaviour { }
public abstract class SmartTerrainAbstractBehaviour : MonoBehaviour { }
public abstract class SurfaceAbstractBehaviour : MonoBehaviour { }
public abstract class TextRecoAbstractBehaviour : MonoBehaviour { }
public abstract class TurnOffAbstractBehaviour : MonoBehaviour { }
public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour { }
public abstract class WebCamAbstractBehaviour : MonoBehaviour { }
public abstract class WordAbstractBehaviour : MonoBehaviour { }

public abstract class MaskOutAbstractBehaviour : MonoBehaviour
{
	public Material maskMaterial;
}

public abstract class QCARAbstractBehaviour : MonoBehaviour
{
	protected QCARAbstractBehaviour() { }
}

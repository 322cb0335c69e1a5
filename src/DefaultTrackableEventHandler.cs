using UnityEngine;

/// <summary>
/// The game's trackable event handler: a found target starts or resumes the AR parts of the
/// current scene, a lost one pauses them. The static instances outlive their scenes, so each is
/// checked the Unity way, where a destroyed object equals null.
/// </summary>
public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    private TrackableBehaviour mTrackableBehaviour;

    void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }

    public void OnTrackableStateChanged(
        TrackableBehaviour.Status previousStatus,
        TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }

    private void OnTrackingFound()
    {
        if (Controller2D.instance != null && Controller2D.instance.canTargetBeScannedVuforia)
        {
            Controller2D.instance.scanFinishedAR(gameObject);
        }
        if (ControllerARScene.instance != null)
        {
            ControllerARScene.instance.resumeAnim();
        }
        if (ControllerARScene2.instance != null)
        {
            ControllerARScene2.instance.ARScanCompleteEvent();
        }
    }

    private void OnTrackingLost()
    {
        if (Controller2D.instance != null && Controller2D.instance.canTargetBeScannedVuforia)
        {
            Controller2D.instance.scanStoppedAR();
        }
        if (ControllerARScene.instance != null)
        {
            ControllerARScene.instance.pauseAnim();
        }
    }
}

using UnityEngine;

/// <summary>
/// A custom wrapper for the Vuforia WebCameraBehaviour
/// </summary>
[RequireComponent(typeof(Camera))]
public class WebCamBehaviour : WebCamAbstractBehaviour
{
}

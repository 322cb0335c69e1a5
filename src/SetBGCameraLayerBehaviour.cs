/*
 * Concrete SetBGCameraLayerAbstractBehaviour with no members; Unity requires a Camera on the
 * object.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class SetBGCameraLayerBehaviour : SetBGCameraLayerAbstractBehaviour {
}

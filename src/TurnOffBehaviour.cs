using UnityEngine;

public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
	/// <summary>
	/// Runs in Awake so the placeholder mesh is gone before the first frame renders.
	/// </summary>
	void Awake()
	{
		// In AR mode, remove the renderer and mesh filter
		if (QCARRuntimeUtilities.IsQCAREnabled())
		{
			// Disable the renderer
	        MeshRenderer renderer = GetComponent<MeshRenderer>();
	        Destroy(renderer);
	        MeshFilter meshFilter = GetComponent<MeshFilter>();
	        Destroy(meshFilter);
		}
	}
}

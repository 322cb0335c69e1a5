using UnityEngine;

public class TurnOffWordBehaviour : MonoBehaviour
{
    void Awake()
    {
        // In AR mode, remove the renderer and the text child
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            // Disable the renderer
            MeshRenderer renderer = GetComponent<MeshRenderer>();
            Destroy(renderer);

            // A child named "Text" is optional; when absent only the renderer is removed.
            Transform child = transform.FindChild("Text");
            if (child != null)
            {
                Destroy(child.gameObject);
            }
        }
    }
}

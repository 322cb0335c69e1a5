using UnityEngine;


public class MaskOutBehaviour : MaskOutAbstractBehaviour
{
    void Start()
    {
        // If Vuforia is inactive, leave the materials as they are, since the
        // video background is not created to begin with.
        if (!QCARRuntimeUtilities.IsQCAREnabled())
        {
            return;
        }

        int numMaterials = GetComponent<Renderer>().materials.Length;

        if (numMaterials == 1)
        {
            GetComponent<Renderer>().sharedMaterial = maskMaterial;
        }
        else
        {
            // A fresh array is built and assigned whole, so every slot, one per submesh, renders
            // with maskMaterial.
            Material[] newMaterials = new Material[numMaterials];

            for (int i = 0; i < numMaterials; ++i)
            {
                newMaterials[i] = maskMaterial;
            }

            GetComponent<Renderer>().sharedMaterials = newMaterials;
        }
    }

}

/*
 * At Start, if the QCAR runtime reports that it is enabled, replaces every material slot of this
 * object's renderer with maskMaterial.
 */
using UnityEngine;

public class MaskOutBehaviour : MaskOutAbstractBehaviour 
{
    #region UNITY_MONOBEHAVIOUR_METHODS
    void Start () 
    {
        // If the Vuforia SDK has been initialized / QCAR is Enabled setup the
        // MaskOut
	    if (QCARRuntimeUtilities.IsQCAREnabled()) 
	    {
            int numMaterials = renderer.materials.Length;
            if (numMaterials == 1)
            {
                renderer.sharedMaterial = maskMaterial;
            }
            else
            {
                // For several slots, a new array of the same length keeps the slot count; for
                // example, three materials become three references to maskMaterial.
                Material[] materials = new Material[numMaterials];
                for (int i = 0; i < numMaterials; ++i)
                {
                    materials[i] = maskMaterial;
                }
                renderer.sharedMaterials = materials;
            }

	    }
	}
    #endregion //UNITY_MONOBEHAVIOUR_METHODS
}

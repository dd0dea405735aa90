using UnityEngine;

public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
    #region UNITY_MONOBEHAVIOUR_METHODS

    /// <summary>
    /// When QCAR is not enabled, nothing is removed and the mesh stays visible.
    /// </summary>
    void Awake ()
    {
        // Only execute this if the Vuforia SDK has been initialized / QCAR is Enabled
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            // Remove any renderers to make object invisible
            MeshRenderer renderer = GetComponent<MeshRenderer>();
            // Destroy is deferred to the end of the frame, so the components still exist for the
            // rest of Awake.
            UnityEngine.Object.Destroy(renderer);

            // Remove any meshes (e.g. occluders)
            MeshFilter meshFilter = GetComponent<MeshFilter>();
            UnityEngine.Object.Destroy(meshFilter);
        }
    }
    #endregion //UNITY_MONOBEHAVIOUR_METHODS
}

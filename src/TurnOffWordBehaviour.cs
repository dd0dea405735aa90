using UnityEngine;

public class TurnOffWordBehaviour : MonoBehaviour
{

    #region UNITY_MONOBEHAVIOUR_METHODS

    /// <summary>
    /// When QCAR is not enabled, the renderer and the Text child are both kept.
    /// </summary>
    void Awake()
    {
        // Only execute this if the Vuforia SDK has been initialized / QCAR is Enabled
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            // Remove any renderers to make object invisible
            MeshRenderer renderer = GetComponent<MeshRenderer>();
            UnityEngine.Object.Destroy(renderer);
			
			// Remove text
			Transform text = transform.FindChild("Text");
            // A missing Text child is tolerated. Only the renderer removal always happens.
            if (text != null)
            {
                UnityEngine.Object.Destroy(text.gameObject);
            }
        }
    }

    #endregion //UNITY_MONOBEHAVIOUR_METHODS

}

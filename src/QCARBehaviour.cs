/*
 * Subclass of QCARAbstractBehaviour whose constructor gives the base a new AndroidUnityPlayer; it
 * requires a Camera.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]

public class QCARBehaviour : QCARAbstractBehaviour
{
    #region CONSTRUCTOR

    private QCARBehaviour()
    {
        mAndroidUnityPlayer = new AndroidUnityPlayer();

    }

    #endregion
}

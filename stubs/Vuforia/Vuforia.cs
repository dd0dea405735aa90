// Stand-in for the Vuforia (QCAR) SDK and the phone's camera, in the global namespace as the
// scripts use it: the behaviours they derive from, trackables whose status the host reports, the
// component factory and a camera device that prints what each call would do.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class BGRenderingAbstractBehaviour : MonoBehaviour { }
public abstract class CloudRecoAbstractBehaviour : MonoBehaviour { }
public abstract class DataSetLoadAbstractBehaviour : MonoBehaviour { }
public abstract class KeepAliveAbstractBehaviour : MonoBehaviour { }
public abstract class SetBGCameraLayerAbstractBehaviour : MonoBehaviour { }
public abstract class TextRecoAbstractBehaviour : MonoBehaviour { }
public abstract class TurnOffAbstractBehaviour : MonoBehaviour { }
public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour { }
public abstract class WebCamAbstractBehaviour : MonoBehaviour { }
public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class MarkerAbstractBehaviour : TrackableBehaviour { }
public abstract class MultiTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class WordAbstractBehaviour : TrackableBehaviour { }

public abstract class MaskOutAbstractBehaviour : MonoBehaviour
{
	public Material maskMaterial;
}

/// <summary>The AR camera's behaviour; while one is enabled in the scene, QCAR counts as enabled.</summary>
public abstract class QCARAbstractBehaviour : MonoBehaviour
{
	protected AndroidUnityPlayer mAndroidUnityPlayer;
}

/// <summary>Stand-in for the bridge to the Android player: nothing to do off the phone.</summary>
public class AndroidUnityPlayer { }

public interface ITrackableEventHandler
{
	void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public abstract class TrackableBehaviour : MonoBehaviour
{
	public enum Status { UNKNOWN, UNDEFINED, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

	readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

	public Status CurrentStatus { get; private set; } = Status.UNKNOWN;
	public string TrackableName => gameObject.name;

	public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

	/// <summary>The host's call: the camera reports a new status, handed to each registered handler.</summary>
	public void ReportStatus(Status newStatus)
	{
		Status previousStatus = CurrentStatus;
		CurrentStatus = newStatus;
		foreach (ITrackableEventHandler handler in handlers.ToArray())
			handler.OnTrackableStateChanged(previousStatus, newStatus);
	}
}

public interface IBehaviourComponentFactory
{
	MaskOutAbstractBehaviour AddMaskOutBehaviour(GameObject gameObject);
	VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour(GameObject gameObject);
	TurnOffAbstractBehaviour AddTurnOffBehaviour(GameObject gameObject);
	ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject);
	MarkerAbstractBehaviour AddMarkerBehaviour(GameObject gameObject);
	MultiTargetAbstractBehaviour AddMultiTargetBehaviour(GameObject gameObject);
	CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(GameObject gameObject);
	WordAbstractBehaviour AddWordBehaviour(GameObject gameObject);
}

public static class BehaviourComponentFactory
{
	/// <summary>What the SDK uses to add behaviours when it loads a data set.</summary>
	public static IBehaviourComponentFactory Instance { get; set; }
}

public static class QCARRuntimeUtilities
{
	public static bool IsQCAREnabled()
	{
		QCARAbstractBehaviour qcar = (QCARAbstractBehaviour)UnityEngine.Object.FindObjectOfType(typeof(QCARAbstractBehaviour));
		return qcar && qcar.enabled;
	}
}

/// <summary>Stand-in for the phone's camera device: prints the effect of each call.</summary>
public class CameraDevice
{
	public enum FocusMode { FOCUS_MODE_TRIGGERAUTO }

	public static CameraDevice Instance { get; } = new CameraDevice();

	public bool SetFocusMode(FocusMode mode)
	{
		Console.WriteLine("camera: focus triggered");
		return true;
	}

	public bool SetFlashTorchMode(bool on)
	{
		Console.WriteLine("camera: torch " + (on ? "on" : "off"));
		return true;
	}
}

using System.Linq;
using UnityEngine;
using Xunit;

// The stand-ins hold the scene in static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The scripts of src/ on the engine and SDK stand-ins, each in a scene of its own.</summary>
public class StandInTests
{
	public StandInTests() { Player.Reset(); }

	/// <summary>
	/// A QCARBehaviour in the scene is what makes QCAR count as enabled.
	/// </summary>
	static GameObject ArCamera()
	{
		GameObject arCamera = new GameObject("ARCamera");
		arCamera.AddComponent<Camera>();
		arCamera.AddComponent<QCARBehaviour>();
		return arCamera;
	}

	static GameObject Meshed(string name)
	{
		GameObject meshed = new GameObject(name);
		meshed.AddComponent<MeshRenderer>();
		meshed.AddComponent<MeshFilter>();
		return meshed;
	}

	[Fact]
	public void FactoryStartedInAwakeAddsTheProjectsBehaviours()
	{
		new GameObject("ARCamera").AddComponent<ComponentFactoryStarterBehaviour>();
		IBehaviourComponentFactory factory = BehaviourComponentFactory.Instance;
		GameObject target = new GameObject("Target");
		Assert.IsType<MaskOutBehaviour>(factory.AddMaskOutBehaviour(target));
		Assert.IsType<VirtualButtonBehaviour>(factory.AddVirtualButtonBehaviour(target));
		Assert.IsType<TurnOffBehaviour>(factory.AddTurnOffBehaviour(target));
		Assert.IsType<ImageTargetBehaviour>(factory.AddImageTargetBehaviour(target));
		Assert.IsType<MarkerBehaviour>(factory.AddMarkerBehaviour(target));
		Assert.IsType<MultiTargetBehaviour>(factory.AddMultiTargetBehaviour(target));
		Assert.IsType<CylinderTargetBehaviour>(factory.AddCylinderTargetBehaviour(target));
		Assert.IsType<WordBehaviour>(factory.AddWordBehaviour(target));
	}

	[Fact]
	public void TurnOffDropsTheMeshOnlyWhileQcarIsEnabled()
	{
		// Kept's behaviour was added before any QCARBehaviour existed, so the check happens when
		// the behaviour is added, not in the frame.
		GameObject kept = Meshed("Kept");
		kept.AddComponent<TurnOffBehaviour>();
		ArCamera();
		GameObject dropped = Meshed("Dropped");
		dropped.AddComponent<TurnOffBehaviour>();
		Player.Frame();
		Assert.True(kept.GetComponent<MeshRenderer>() && kept.GetComponent<MeshFilter>());
		Assert.False(dropped.GetComponent<MeshRenderer>() || dropped.GetComponent<MeshFilter>());
	}

	[Fact]
	public void TurnOffWordDropsTheRendererAndTheTextChild()
	{
		ArCamera();
		GameObject word = Meshed("Word");
		new GameObject("Text").transform.parent = word.transform;
		word.AddComponent<TurnOffWordBehaviour>();
		GameObject bare = Meshed("Bare");
		// Without a Text child the renderer is still dropped.
		bare.AddComponent<TurnOffWordBehaviour>();
		Player.Frame();
		Assert.False(word.GetComponent<MeshRenderer>() || bare.GetComponent<MeshRenderer>());
		Assert.Null(word.transform.FindChild("Text"));
		Assert.Null(GameObject.Find("Text"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(3)]
	public void MaskOutPutsTheMaskInEverySlot(int slots)
	{
		ArCamera();
		GameObject masked = Meshed("Masked");
		// Every slot starts with its own material and ends with the mask.
		masked.renderer.sharedMaterials = Enumerable.Range(0, slots).Select(i => new Material()).ToArray();
		Material mask = new Material();
		masked.AddComponent<MaskOutBehaviour>().maskMaterial = mask;
		Player.Frame();
		Assert.Equal(Enumerable.Repeat(mask, slots), masked.renderer.sharedMaterials);
	}

	[Fact]
	public void TrackingShowsTheCardsContentOnlyWhileFound()
	{
		GameObject card = new GameObject("Card");
		ImageTargetBehaviour target = card.AddComponent<ImageTargetBehaviour>();
		card.AddComponent<DefaultTrackableEventHandler>();
		GameObject atom = Meshed("Atom");
		Collider collider = atom.AddComponent<Collider>();
		atom.transform.parent = card.transform;
		atom.SetActive(false);
		Player.Frame();
		// Found and lost alternate: DETECTED, TRACKED and EXTENDED_TRACKED show the atom, the
		// other three hide it, even though the atom is inactive.
		TrackableBehaviour.Status[] statuses = {
			TrackableBehaviour.Status.DETECTED, TrackableBehaviour.Status.NOT_FOUND, TrackableBehaviour.Status.TRACKED,
			TrackableBehaviour.Status.UNKNOWN, TrackableBehaviour.Status.EXTENDED_TRACKED, TrackableBehaviour.Status.UNDEFINED };
		for (int i = 0; i < statuses.Length; i++) {
			target.ReportStatus(statuses[i]);
			Assert.Equal(i % 2 == 0, atom.renderer.enabled);
			Assert.Equal(i % 2 == 0, collider.enabled);
		}
	}

	[Fact]
	public void DestroyRemovesAfterTenSecondsAndDestroy2sAfterTwoPointSix()
	{
		GameObject fire = new GameObject("Fuego");
		fire.AddComponent<Destroy>();
		GameObject puff = new GameObject("Gas");
		puff.AddComponent<Destroy2s>();
		// 153 frames keep the puff; 159 frames pass the 156 at 2.6 seconds.
		Player.Run(2.55f);
		Assert.True(puff);
		Player.Run(0.1f);
		Assert.False(puff);
		Assert.True(fire);
		// The fire lives to frame 597 and is gone by 603, past 600 at ten seconds.
		Player.Run(7.3f);
		Assert.True(fire);
		Player.Run(0.1f);
		Assert.False(fire);
		Assert.Null(GameObject.Find("Fuego"));
	}
}

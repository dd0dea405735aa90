/*
 * Drives the example's scene through Program.Do command lines and checks which objects are active,
 * where atoms sit, how often sounds played, what the overlay drew and what the camera printed.
 * Each test builds a fresh scene in the constructor; waits are seconds turned into frames at 60 a
 * second. Objects are reached by slash paths below a card, resolved one child at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Both lessons and the overlay, in the example's scene, driven by its commands.</summary>
public class LessonTests
{
	/// <summary>
	/// The scene lives in static state, so each test rebuilds it.
	/// </summary>
	public LessonTests() { Program.Build(); }

	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Do(line);
	}

	/// <summary>What the commands print.</summary>
	static string Output(Action act)
	{
		// The old writer is put back even if the act throws, so later output still reaches the
		// console.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			act();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>An object by its path below an active root, as "TargetOxigeno/Hidrogeno".</summary>
	static Transform At(string path)
	{
		string[] names = path.Split('/');
		Transform found = GameObject.Find(names[0]).transform;
		// Tests ask for children that may have moved away and expect null back for the last name.
		foreach (string name in names.Skip(1))
			found = found.FindChild(name);
		return found;
	}

	static bool Active(string path) => At(path).gameObject.activeInHierarchy;

	static bool HaloShown(Transform atom) => (atom.GetComponent("Halo") as Behaviour).enabled && atom.gameObject.activeInHierarchy;

	static void Near(float x, float y, float z, Vector3 actual) => Assert.True(Vector3.Distance(new Vector3(x, y, z), actual) < 0.01f, actual.ToString());

	[Fact]
	public void WaterFormsWhenBothHydrogensAreWithin460OfTheOxygen()
	{
		// The hydrogens sit 400 and exactly 460 from the oxygen; 1.05 seconds runs 63 frames.
		Do("card TargetOxigeno 0 0 0", "card TargetHidrogeno -400 0 0", "card TargetHidrogeno2 460 0 0", "wait 1.05");
		Assert.True(Active("TargetOxigeno/H2O") && Active("TargetOxigeno/MarcoAgua"));
		Assert.False(Active("TargetOxigeno/O") || Active("TargetOxigeno/Hidrogeno/H") || Active("TargetOxigeno/Onda"));
		Assert.True(Active("TargetOxigeno/Hidrogeno/Electron1") && Active("TargetOxigeno/Oxigeno/Electron1"));
		Do("wait 0.1");
		Assert.True(Active("TargetOxigeno/Onda"));
		Assert.DoesNotContain(new[] { "Hidrogeno/Electron1", "Hidrogeno2/Electron1", "Oxigeno/Electron1", "Oxigeno/Electron6" }, path => HaloShown(At("TargetOxigeno/" + path)) || Active("TargetOxigeno/" + path));
		Do("wait 1");
		// Both hydrogens end up beside the oxygen at its origin, mirrored at x 58 and -58.
		Near(58, -5, 0, At("TargetOxigeno/Hidrogeno").position);
		Near(-58, -5, 0, At("TargetOxigeno/Hidrogeno2").position);
		Assert.Equal(1, At("TargetOxigeno").GetComponent<AudioSource>().timesPlayed);
	}

	[Fact]
	public void WaterStaysBetween460And580AndSplitsBeyond()
	{
		// 461 is one past the join distance, so the second hydrogen stays on its own card.
		Do("card TargetOxigeno 0 0 0", "card TargetHidrogeno -400 0 0", "card TargetHidrogeno2 461 0 0", "wait 0.1");
		Assert.NotNull(At("TargetHidrogeno2/Hidrogeno2"));
		// Joined at 400, then the other hydrogen is pulled to 580, which still keeps the water.
		Do("card TargetHidrogeno2 400 0 0", "wait 2.2", "card TargetHidrogeno -580 0 0", "wait 0.1");
		Assert.NotNull(At("TargetOxigeno/Hidrogeno"));
		// At 581 the water splits and both hydrogens return to (0, 40, 0) on their cards, where
		// Build put them.
		Do("card TargetHidrogeno2 581 0 0", "wait 2.2");
		Assert.Null(At("TargetOxigeno/Hidrogeno") ?? At("TargetOxigeno/Hidrogeno2"));
		Near(0, 40, 0, At("TargetHidrogeno/Hidrogeno").localPosition);
		Near(0, 40, 0, At("TargetHidrogeno2/Hidrogeno2").localPosition);
		Assert.True(Active("TargetHidrogeno/Hidrogeno/H") && Active("TargetHidrogeno2/Hidrogeno2/Electron1") && Active("TargetOxigeno/O") && Active("TargetOxigeno/Oxigeno/Electron6"));
		Assert.False(Active("TargetOxigeno/H2O") || Active("TargetOxigeno/MarcoAgua") || Active("TargetOxigeno/Onda"));
		// Two plays: one for the join, one for the split.
		Assert.Equal(2, At("TargetHidrogeno/Hidrogeno").GetComponent<AudioSource>().timesPlayed);
	}

	[Fact]
	public void WaterShowsWhileTheCameraIsWithin800OfTheJoinedMolecule()
	{
		Do("camera 0 0 -100", "card TargetOxigeno 0 0 0", "wait 0.05");
		Assert.False(Active("TargetOxigeno/Water"));
		// The camera is exactly 800 from the joined molecule at the origin, so Water shows; at 801
		// below it no longer does.
		Do("card TargetHidrogeno -400 0 0", "card TargetHidrogeno2 400 0 0", "camera 0 0 -800", "wait 0.05");
		Assert.True(Active("TargetOxigeno/Water"));
		Assert.False(Active("TargetOxigeno/H2O") || Active("TargetOxigeno/Oxigeno") || Active("TargetOxigeno/Hidrogeno"));
		Do("camera 0 0 -801", "wait 0.05");
		Assert.False(Active("TargetOxigeno/Water"));
		Assert.True(Active("TargetOxigeno/H2O") && Active("TargetOxigeno/Oxigeno") && Active("TargetOxigeno/Hidrogeno2"));
		// Splitting the water hides Water even with the camera still within 800.
		Do("camera 0 0 -800", "wait 0.05", "card TargetHidrogeno -581 0 0", "wait 0.05");
		Assert.False(Active("TargetOxigeno/Water"));
		Assert.True(Active("TargetOxigeno/Oxigeno") && Active("TargetHidrogeno/Hidrogeno") && Active("TargetHidrogeno2/Hidrogeno2"));
	}

	[Fact]
	public void MethaneBurnsToCarbonDioxideAndWater()
	{
		Do("card TargetO2 0 0 0", "card TargetMetano 460 0 0");
		// The card commands run no frame of their own, so the next frame is the first with both
		// cards placed.
		int join = Time.frameCount + 1;
		// 2.95 seconds is 177 frames; the extra 0.1 passes frame 180, three seconds.
		Do("wait 2.95");
		Assert.True(Active("TargetMetano/Chispas") && Active("TargetMetano/O2") && Active("TargetMetano/Metano"));
		Do("wait 0.1");
		Assert.False(Active("TargetMetano/Chispas") || Active("TargetMetano/O2") || Active("TargetMetano/Metano") || Active("TargetMetano/CH4"));
		Near(460, 20, 0, GameObject.Find("Fuego(Clone)").transform.position);

		// Moved far off, yet the reaction keeps going on the methane card.
		Do("card TargetMetano 1200 0 0");
		Dictionary<GameObject, int> puffs = new Dictionary<GameObject, int>();
		while (!Active("TargetMetano/H2O")) {
			Player.Frame();
			foreach (Transform child in At("TargetMetano"))
				if (child.gameObject.name.EndsWith("(Clone)") && !puffs.ContainsKey(child.gameObject))
					puffs[child.gameObject] = Time.frameCount - join;
			Assert.NotNull(At("TargetMetano/O2"));
		}
		// 780 frames, thirteen seconds from the join to the water.
		Assert.Equal(13 * 60, Time.frameCount - join);
		Assert.True(Active("TargetMetano/CO2"));
		foreach (string gas in new[] { "GasCO2(Clone)", "GasH2O(Clone)" })
			Assert.Equal(Enumerable.Range(4, 8).Select(s => s * 60), puffs.Where(p => p.Key.name == gas).Select(p => p.Value));

		Do("wait 0.05");
		Assert.True(Active("TargetO2/O2") && Active("TargetMetano/Metano/Carbono") && HaloShown(At("TargetO2/O2/Oxigeno1")));
		Assert.False(Active("TargetMetano/H2O") || Active("TargetMetano/CO2"));
	}

	[Fact]
	public void HalosFollowTheRenderersAndMetanoFollowsCarbonoAlone()
	{
		string[] cards = { "TargetHidrogeno", "TargetHidrogeno2", "TargetOxigeno", "TargetO2", "TargetMetano" };
		// Cards at the same x positions that Build gives them.
		Do(cards.Select((card, i) => "card " + card + " " + 700 * (i - 2) + " 0 0").Append("wait 0.05").ToArray());
		Halo[] halos = cards.SelectMany(card => At(card).GetComponentsInChildren<Halo>(false)).ToArray();
		// 18 halos: 2 per hydrogen card, 7 on the oxygen card, 2 on O2 and 5 on methane; labels
		// and products have none.
		Assert.Equal(18, halos.Length);
		Assert.All(halos, halo => Assert.True(halo.enabled));
		Do(cards.Select(card => "lost " + card).Append("wait 0.05").ToArray());
		Assert.All(halos, halo => Assert.False(halo.enabled));

		Do("card TargetMetano 1400 0 0");
		// With only the carbon's renderer off, every halo under Metano goes off while the card is
		// tracked.
		At("TargetMetano/Metano/Carbono").renderer.enabled = false;
		Do("wait 0.05");
		Assert.All(At("TargetMetano/Metano").GetComponentsInChildren<Halo>(false), halo => Assert.False(halo.enabled));
		// With the card lost and only the carbon's renderer on, the halos come back.
		Do("lost TargetMetano");
		At("TargetMetano/Metano/Carbono").renderer.enabled = true;
		Do("wait 0.05");
		Assert.All(At("TargetMetano/Metano").GetComponentsInChildren<Halo>(false), halo => Assert.True(halo.enabled));
	}

	[Fact]
	public void OverlayDrawsTheLogoAndWebsiteForEachOrientation()
	{
		Do("wait 0.02");
		// Portrait 720 by 1280: the 60 pixel logo sits at y 1220, the bottom edge.
		Assert.Equal(new[] { "texture Logo (0, 1220, 60, 60)", "text \"www.estudio.example\" (72, 1230.77, 360, 360) size 28" }, Player.drawn);
		// A second build, so the screen command comes before the first frame.
		Program.Build();
		Do("screen 1280 720 LandscapeLeft", "wait 0.02");
		Assert.Equal(new[] { "texture Logo (0, 660, 60, 60)", "text \"www.estudio.example\" (72, 675, 360, 360) size 28" }, Player.drawn);
	}

	[Fact]
	public void CameraRefocusesEvery180FramesAndOnATap()
	{
		// Six seconds is 360 frames, so two refocuses at one per 180 frames; split count minus one
		// counts them.
		Assert.Equal(2, Output(() => Do("wait 6")).Split("camera: focus triggered").Length - 1);
		Assert.Contains("camera: focus triggered", Output(() => Do("tap 300 300")));
	}

	[Fact]
	public void MenuKeyTogglesTheTorchMenuAndItsFlashButtonTheTorch()
	{
		Do("key Menu");
		// Skipping the logo and website lines leaves the menu: a background and four buttons 144
		// wide at x 0, 180, 360 and 540.
		Assert.Equal(new[] { "texture fondo (0, 1120, 720, 720)", "button botonFlashOFF (0, 1120, 144, 144)", "button botonMusic (180, 1120, 144, 144)",
			"button botonPhoto (360, 1120, 144, 144)", "button botonShare (540, 1120, 144, 144)" }, Player.drawn.Skip(2));
		// (10, 1130) falls inside the first button, which spans 0 to 144 and 1120 to 1264.
		Assert.Contains("camera: torch on", Output(() => Do("tap 10 1130")));
		Do("wait 0.02");
		Assert.Contains("button botonFlashON (0, 1120, 144, 144)", Player.drawn);
		Assert.Contains("camera: torch off", Output(() => Do("tap 10 1130")));
		Do("key Menu");
		Assert.Equal(2, Player.drawn.Count);
	}

	[Fact]
	public void EscapeEndsTheProgramAndAnUnreadableLineIsSaid()
	{
		// An unreadable line, then Escape, so the show line is never read.
		Console.SetIn(new StringReader("jump 1\nkey Escape\nshow ARCamera\n"));
		string output = Output(Program.Main);
		Assert.Contains("can't read: jump 1", output);
		Assert.DoesNotContain("ARCamera:", output);
	}
}

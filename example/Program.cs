// Does Unity's part for the lessons: builds the scene that the scripts look up, runs frames on the
// engine stand-in, feeds in what the phone's camera and screen would, and prints what the scene
// shows. Reads one command a line from standard input; see the README.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The five card names, whose index also sets each card's x in Build as 700 * (i - 2): -1400,
	/// -700, 0, 700 and 1400.
	/// </summary>
	static readonly string[] cards = { "TargetHidrogeno", "TargetHidrogeno2", "TargetOxigeno", "TargetO2", "TargetMetano" };
	/// <summary>
	/// Card name to its image target, filled in Build; a name missing here makes Do throw
	/// KeyNotFoundException, which it reports as an unreadable line.
	/// </summary>
	static readonly Dictionary<string, TrackableBehaviour> trackables = new Dictionary<string, TrackableBehaviour>();
	/// <summary>
	/// Whether the first frame has run; until it has, screen commands are still taken.
	/// </summary>
	static bool started;

	public static void Main()
	{
		Build();
		string line;
		// Stops at the end of input or once Application.Quit has set Player.quit, so lines after
		// an Escape key are never read.
		while (!Player.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>A new scene: the AR camera, the five cards 700 apart, both lessons and the prefabs.</summary>
	public static void Build()
	{
		// With the invariant culture, float.Parse reads "1.05" with a dot and printed numbers use
		// dots on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Clears the static scene, so a second Build, as the tests call, starts empty with a 720
		// by 1280 portrait screen.
		Player.Reset();
		trackables.Clear();
		started = false;

		// Placed 1000 in front of the cards' plane; the camera command moves it later through
		// Camera.main.
		GameObject arCamera = Make("ARCamera", null, 0, 0, -1000);
		arCamera.AddComponent<Camera>();
		arCamera.AddComponent<QCARBehaviour>();
		arCamera.AddComponent<KeepAliveBehaviour>();
		arCamera.AddComponent<WebCamBehaviour>();
		arCamera.AddComponent<DataSetLoadBehaviour>();
		arCamera.AddComponent<ComponentFactoryStarterBehaviour>();
		General general = arCamera.AddComponent<General>();
		general.botonFlashON = Art("botonFlashON");
		general.botonFlashOFF = Art("botonFlashOFF");
		general.botonPhoto = Art("botonPhoto");
		general.botonMusic = Art("botonMusic");
		general.botonShare = Art("botonShare");
		general.fondo = Art("fondo");
		general.Logo = Art("Logo");
		general.texto = new GUIStyle();

		for (int i = 0; i < cards.Length; i++) {
			GameObject card = Make(cards[i], null, 700 * (i - 2), 0, 0);
			card.AddComponent<MeshRenderer>();
			card.AddComponent<MeshFilter>();
			// Goes through the factory instance, which the starter behaviour added above has set,
			// so it must come after that behaviour.
			trackables[cards[i]] = BehaviourComponentFactory.Instance.AddImageTargetBehaviour(card);
			BehaviourComponentFactory.Instance.AddTurnOffBehaviour(card);
			card.AddComponent<DefaultTrackableEventHandler>();
		}

		new GameObject("Agua").AddComponent<Agua>();
		// Each hydrogen lesson script sits on the atom, which Hydrogen places at (0, 40, 0) on its
		// card.
		Hydrogen("TargetHidrogeno", "Hidrogeno").AddComponent<ControlH1>();
		Hydrogen("TargetHidrogeno2", "Hidrogeno2").AddComponent<ControlH2>();
		// Find works here only because the card loop has already made the card.
		Transform oxi = GameObject.Find("TargetOxigeno").transform;
		oxi.gameObject.AddComponent<AudioSource>();
		GameObject oxigeno = Atom("Oxigeno", oxi, 0, 40, 0);
		oxigeno.AddComponent<ControlOxigeno>();
		// Six electrons spaced 30 apart, from x -75 for i = 1 to 75 for i = 6.
		for (int i = 1; i <= 6; i++)
			Atom("Electron" + i, oxigeno.transform, 30 * i - 105, 40, 0);
		// The plain labels and frames start shown; H2O, Onda and Water start inactive for the
		// lesson scripts to turn on.
		Atom("O", oxi, 0, 100, 0, false);
		Atom("H2O", oxi, 0, 100, 0, false).SetActive(false);
		Atom("MarcoAgua", oxi, 0, 0, 0, false);
		Atom("Onda", oxi, 0, 0, 0, false).SetActive(false);
		Atom("Water", oxi, 0, 40, 0, false).SetActive(false);

		Transform o2 = GameObject.Find("TargetO2").transform;
		GameObject molecule = Make("O2", o2, 0, 40, 0);
		molecule.AddComponent<AudioSource>();
		Atom("Oxigeno1", molecule.transform, -20, 0, 0).AddComponent<ControlO2>();
		Atom("Oxigeno2", molecule.transform, 20, 0, 0).AddComponent<ControlO2>();

		Transform ch4 = GameObject.Find("TargetMetano").transform;
		GameObject metano = Make("Metano", ch4, 0, 40, 0);
		metano.AddComponent<ControlMetano>();
		foreach (string atom in new[] { "Carbono", "Hidrogeno1", "Hidrogeno2", "Hidrogeno3", "Hidrogeno4" })
			Atom(atom, metano.transform, 0, 0, 0);
		Atom("CH4", ch4, 0, 100, 0, false);
		// Hidden products on the methane card: water takes two of methane's hydrogens and an
		// oxygen, carbon dioxide the carbon and two oxygens.
		Products("H2O", ch4, "Hidrogeno1", "Hidrogeno2", "Oxigeno");
		Products("CO2", ch4, "Carbono", "Oxigeno1", "Oxigeno2");
		Atom("Chispas", ch4, 0, 40, 0, false).SetActive(false);

		// Combustion gets the fire, the two spots where the gases appear and the three prefabs it
		// copies.
		Combustion combustion = new GameObject("Combustion").AddComponent<Combustion>();
		combustion.Fire = Make("Fire", ch4, 0, 20, 0);
		combustion.Fire.AddComponent<AudioSource>();
		combustion.posCo2 = Make("posCo2", ch4, -60, 60, 0);
		combustion.posH2o = Make("posH2o", ch4, 60, 60, 0);
		// The fire copy gets Destroy and each gas copy Destroy2s, which remove them after 10 and
		// 2.6 seconds.
		combustion.fuegoPrefab = Prefab("Fuego").AddComponent<Destroy>().gameObject;
		combustion.dioxPrefab = Prefab("GasCO2").AddComponent<Destroy2s>().gameObject;
		combustion.aguaPrefab = Prefab("GasH2O").AddComponent<Destroy2s>().gameObject;
	}

	/// <summary>
	/// The parent is set before localPosition, so the position is relative to the parent, or the
	/// world with no parent.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float z)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	/// <summary>A drawn piece of the lesson, an atom with a halo unless said otherwise.</summary>
	static GameObject Atom(string name, Transform parent, float x, float y, float z, bool halo = true)
	{
		GameObject atom = Make(name, parent, x, y, z);
		atom.AddComponent<MeshRenderer>();
		if (halo)
			atom.AddComponent<Halo>();
		return atom;
	}

	static GameObject Hydrogen(string card, string name)
	{
		GameObject hydrogen = Atom(name, GameObject.Find(card).transform, 0, 40, 0);
		hydrogen.AddComponent<AudioSource>();
		Atom("H", hydrogen.transform, 0, 30, 0, false);
		Atom("Electron1", hydrogen.transform, 25, 0, 0);
		return hydrogen;
	}

	/// <summary>A hidden molecule whose atoms start transparent, to be faded in.</summary>
	static void Products(string name, Transform parent, params string[] atoms)
	{
		GameObject products = Make(name, parent, 0, 40, 0);
		products.SetActive(false);
		foreach (string atom in atoms)
			Atom(atom, products.transform, 0, 0, 0, false).renderer.material.color = Color.clear;
	}

	/// <summary>Kept out of the loop, inactive, until Instantiate copies it in.</summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		prefab.AddComponent<MeshRenderer>();
		return prefab;
	}

	static Texture2D Art(string name) => new Texture2D(1, 1) { name = name };

	/// <summary>Runs the first frame, in which the tracker finds none of the cards.</summary>
	static void Begin()
	{
		// Only the first call runs a frame; every later command skips straight on.
		if (started)
			return;
		started = true;
		// Scripts run Start in this frame, and only then are all cards reported lost, so their
		// contents hide before any card is shown.
		Player.Frame();
		foreach (TrackableBehaviour trackable in trackables.Values)
			trackable.ReportStatus(TrackableBehaviour.Status.NOT_FOUND);
	}

	/// <summary>Carries out one command line.</summary>
	public static void Do(string line)
	{
		// A null separator splits on any whitespace, and dropping empty entries lets extra spaces
		// pass.
		string[] word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try {
			if (word.Length == 0)
				return;
			// After the first frame a screen line matches no branch below and is reported as
			// unreadable.
			if (word[0] == "screen" && word.Length == 4 && !started) {
				Screen.width = int.Parse(word[1]);
				Screen.height = int.Parse(word[2]);
				Screen.orientation = Enum.Parse<ScreenOrientation>(word[3]);
				return;
			}
			Begin();
			// TRACKED is reported only on a change, so moving a card that is already tracked does
			// not call its handlers again.
			if (word[0] == "card" && word.Length == 5) {
				trackables[word[1]].transform.position = Point(word);
				if (trackables[word[1]].CurrentStatus != TrackableBehaviour.Status.TRACKED)
					trackables[word[1]].ReportStatus(TrackableBehaviour.Status.TRACKED);
			} else if (word[0] == "lost" && word.Length == 2) {
				trackables[word[1]].ReportStatus(TrackableBehaviour.Status.NOT_FOUND);
			} else if (word[0] == "camera" && word.Length == 4) {
				Camera.main.transform.position = Point(word);
			} else if (word[0] == "tap" && word.Length == 3) {
				// The tap counts for the next frame only, so one frame is run at once to use it
				// before it is cleared.
				Player.Tap(float.Parse(word[1]), float.Parse(word[2]));
				Player.Frame();
			} else if (word[0] == "key" && word.Length == 2) {
				Player.Key(Enum.Parse<KeyCode>(word[1]));
				Player.Frame();
			} else if (word[0] == "wait" && word.Length == 2) {
				// Rounds to whole frames at 60 a second: wait 1.05 runs 63 frames.
				Player.Run(float.Parse(word[1]));
			} else if (word[0] == "show" && word.Length == 2) {
				Show((GameObject.Find(word[1]) ?? throw new KeyNotFoundException()).transform, "");
			} else if (word[0] == "gui" && word.Length == 1) {
				Player.drawn.ForEach(Console.WriteLine);
			} else {
				throw new FormatException();
			}
		} catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is KeyNotFoundException) {
			Console.WriteLine("can't read: " + line);
		}
	}

	/// <summary>
	/// The last three words, so "card name x y z" and "camera x y z" both read.
	/// </summary>
	static Vector3 Point(string[] word) => new Vector3(float.Parse(word[word.Length - 3]), float.Parse(word[word.Length - 2]), float.Parse(word[word.Length - 1]));

	/// <summary>A line for the object and each one below it: what the scene shows of it.</summary>
	static void Show(Transform shown, string indent)
	{
		GameObject g = shown.gameObject;
		// Renderer and halo count as on only when enabled and the object is active in the
		// hierarchy.
		string line = indent + g.name + ": " + (g.activeInHierarchy ? "active" : "inactive");
		if (g.renderer)
			line += ", renderer " + (g.renderer.enabled && g.activeInHierarchy ? "on" : "off");
		if (g.GetComponent("Halo"))
			line += ", halo " + ((g.GetComponent("Halo") as Behaviour).enabled && g.activeInHierarchy ? "on" : "off");
		if (g.audio)
			line += ", played " + g.audio.timesPlayed;
		Console.WriteLine(line + ", at " + shown.position);
		foreach (Transform child in shown)
			Show(child, indent + "  ");
	}
}

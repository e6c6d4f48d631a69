// The start: does the engine's part for one level built from the game's scripts, played from lines typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Words that press a key for the first frame of a line. Jouer tries these before the axis
	/// words.
	/// </summary>
	static readonly Dictionary<string, KeyCode> touches = new Dictionary<string, KeyCode> {
		{ "1", KeyCode.Alpha1 }, { "2", KeyCode.Alpha2 }, { "3", KeyCode.Alpha3 }, { "e", KeyCode.E }, { "p", KeyCode.P } };
	/// <summary>
	/// Words that hold an axis at a fixed value for every frame of the line, under the axis names
	/// the scripts read with GetAxis. For example, "left" sets Horizontal to -1.
	/// </summary>
	static readonly Dictionary<string, (string axe, float valeur)> axes = new Dictionary<string, (string, float)> {
		{ "left", ("Horizontal", -1) }, { "right", ("Horizontal", 1) }, { "down", ("Vertical", -1) }, { "up", ("Vertical", 1) },
		{ "zoomin", ("Mouse ScrollWheel", 1) }, { "zoomout", ("Mouse ScrollWheel", -1) } };

	/// <summary>
	/// Builds the level, then plays each input line's frames and prints only what changed: new or
	/// changed object states, objects that left the scene, and a level change.
	/// </summary>
	public static void Main() {
		// Etat joins floats into strings with the current culture, so fixing that culture keeps
		// '.' as the decimal point on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Construire();
		// The last printed state of each object. It starts empty, so every object is printed after
		// the first line.
		Dictionary<GameObject, string> vus = new Dictionary<GameObject, string>();
		string ligne, niveau = null;
		// Stops at the end of input, or once a script has called Application.Quit.
		while (!Application.quitRequested && (ligne = Console.ReadLine()) != null) {
			Jouer(ligne);
			Dictionary<GameObject, string> etats = new Dictionary<GameObject, string>();
			foreach (GameObject objet in Engine.objects) {
				string avant;
				etats[objet] = Etat(objet);
				// An object is printed when it is new since the last line or its state text
				// differs, so an unchanged scene prints nothing.
				if (!vus.TryGetValue(objet, out avant) || avant != etats[objet]) Console.WriteLine(etats[objet]);
			}
			// Destroyed objects were removed from Engine.objects at the end of their frame, so
			// they appear only in the previous states.
			foreach (GameObject objet in vus.Keys)
				if (!etats.ContainsKey(objet)) Console.WriteLine(objet.name + " gone");
			vus = etats;
			// niveau starts null, and so does loadedLevelName after Construire, so this line
			// appears only once a script loads a level. The assignment inside keeps the name for
			// the next comparison.
			if (Application.loadedLevelName != niveau) Console.WriteLine("LoadLevel " + (niveau = Application.loadedLevelName));
		}
	}

	// One line: N frames when it starts with a number N, else one; axes held in each, keys pressed in the first.
	public static void Jouer(string ligne) {
		// Empty entries are dropped, so repeated spaces make no words, and an empty line runs one
		// frame with no input.
		string[] mots = ligne.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int frames, i = 0;
		// A leading number is the frame count, and the words start after it. "10 right up" gives
		// 10 frames with i at 1; "zoomout" gives 1 frame with i at 0; a count of zero or less runs
		// no frame.
		if (mots.Length > 0 && int.TryParse(mots[0], out frames)) i = 1; else frames = 1;
		// Releases the axes from the previous line. Keys and buttons need no clearing here,
		// because Engine.RunFrame empties them after each frame.
		Input.axes.Clear();
		for (; i < mots.Length; i++) {
			KeyCode touche;
			(string axe, float valeur) axe;
			// Each word is tried as a key, an axis, fire, then click, in that order. click takes
			// the next word as an object name only when that object exists; otherwise click is
			// reported as unknown and the next word is read on its own. The click reaches the
			// object's scripts at once, before any frame runs.
			if (touches.TryGetValue(mots[i], out touche)) Input.keysDown.Add(touche);
			else if (axes.TryGetValue(mots[i], out axe)) Input.axes[axe.axe] = axe.valeur;
			else if (mots[i] == "fire") Input.buttonsDown.Add("Fire1");
			else if (mots[i] == "click" && i + 1 < mots.Length && GameObject.Find(mots[i + 1]) != null) GameObject.Find(mots[++i]).SendMessage("OnMouseUp");
			else Console.Error.WriteLine("unknown word: " + mots[i]);
		}
		// Keys and Fire1 are seen only in the first frame, because RunFrame clears them; the axes
		// stay held for all frames.
		for (int frame = 0; frame < frames; frame++) Engine.RunFrame();
	}

	/// <summary>
	/// Two decimals in the invariant culture, with z left out: (2, -10) gives "2.00, -10.00". The
	/// tests compare against this text.
	/// </summary>
	public static string Position(GameObject objet) {
		return string.Format(CultureInfo.InvariantCulture, "{0:0.00}, {1:0.00}", objet.transform.position.x, objet.transform.position.y);
	}

	/// <summary>
	/// One line per object: name and position, then a part for each component it has, so the line
	/// changes whenever any of those values changes.
	/// </summary>
	static string Etat(GameObject objet) {
		string etat = objet.name + " " + Position(objet);
		// Only disabled renderers get a mark; the order is added whenever there is a renderer.
		if (objet.renderer != null) etat += (objet.renderer.enabled ? "" : " hidden") + " order=" + objet.renderer.sortingOrder;
		Animator animator = objet.GetComponent<Animator>();
		if (animator != null)
			foreach (KeyValuePair<string, object> parametre in animator.parameterValues) etat += " " + parametre.Key + "=" + parametre.Value;
		if (objet.audio != null && objet.audio.isPlaying) etat += " playing";
		if (objet.GetComponent<Camera>() != null) etat += " size=" + objet.GetComponent<Camera>().orthographicSize;
		// Fade.Ecran gives the overlay a SpriteRenderer, which is the renderer found here, so the
		// cast holds. The alpha shows how dark the overlay is.
		if (objet.GetComponent<Fade>() != null) etat += " alpha=" + ((SpriteRenderer)objet.renderer).color.a.ToString("0.00");
		SwitchPersoAndMovement persos = objet.GetComponent<SwitchPersoAndMovement>();
		// Lists the digits of the allowed players: "allowed=13" when player 2 is forbidden,
		// "allowed=" when none are allowed.
		if (persos != null)
			etat += " selected=" + persos.selectedPlayer.name + " allowed=" + (persos.allowPlayer1 ? "1" : "") + (persos.allowPlayer2 ? "2" : "") + (persos.allowPlayer3 ? "3" : "");
		return etat;
	}

	// The level: objects that the scripts find by name keep those names.
	public static void Construire() {
		// Empties the scene, input and level state first, so calling this again, as each test
		// does, rebuilds the level from nothing.
		Engine.Clear();
		// One object carries both the selection script and the depth-sorting script for the whole
		// level.
		GameObject global = Objet("GlobalGameObject", 0, 0);
		SwitchPersoAndMovement persos = global.AddComponent<SwitchPersoAndMovement>();
		// The three characters stand in a column at x 0, three units apart.
		persos.Player1 = Personnage("Moi", 0, 0);
		persos.Player2 = Personnage("SurMoi", 0, 3);
		persos.Player3 = Personnage("Ca", 0, -3);
		persos.allowPlayer1 = persos.allowPlayer2 = persos.allowPlayer3 = true;
		global.AddComponent<ProfondeurObjets>().listeTag = new[] { "Player", "Caisse" };
		Camera camera = Objet("Main Camera", 0, 0).AddComponent<Camera>();
		camera.orthographicSize = 8;
		camera.transform.position = new Vector3(0, 0, -10);
		// Only Moi gets the key pickup and crate carrying scripts; SeulMoiPorteLaCaisse checks
		// that SurMoi cannot carry the crate.
		persos.Player1.AddComponent<RamasseClef>();
		persos.Player1.AddComponent<DeplacementCaisse1>();
		Caisse("Caisse", 4, 0);

		// The button gets no collider, so no trigger messages reach it.
		BoxButton bouton = Objet("Bouton", 8, -2).AddComponent<BoxButton>();
		bouton.objets_a_activer = new[] { Anime("PorteBouton", 8, -5) };
		bouton.objets_a_activer_reverse = new[] { Anime("PorteBoutonInverse", 9, -5) };

		// The key is a trigger without a body, so it reacts only when a box of an object that has
		// a Rigidbody2D overlaps it.
		Declencheur("Clef", 12, 0).tag = "Clef";
		Enfant("PorteClef", "Serrure", 16, 0).AddComponent<ActivatedByKey>();

		// Only players 1 and 2 are allowed through. Each destination is at x 30, at the height its
		// character starts at.
		Teleport teleport = Declencheur("Teleporteur", 20, 0).AddComponent<Teleport>();
		teleport.allowP1 = teleport.allowP2 = true;
		teleport.destinationDuMoi = Objet("DestMoi", 30, 0);
		teleport.destinationDuSurMoi = Objet("DestSurMoi", 30, 3);
		teleport.destinationDuCa = Objet("DestCa", 30, -3);
		// In the teleporter test, Ca ends up at this place while the other two reach their
		// destinations.
		Objet("SurMoi_SPOUT", -6, 3);
		Objet("Ca_SPOUT", -6, -3);

		Lever lever = Enfant("Levier", "Poignee", 4, 3).AddComponent<Lever>();
		lever.objets_actif_ON = new[] { Anime("PorteLevier", 4, 5) };
		lever.objets_actif_OFF = new[] { Anime("PorteLevierInverse", 5, 5) };

		TriggerChangeAllows zone = Declencheur("Zone", 8, 3).AddComponent<TriggerChangeAllows>();
		zone.allowP1 = zone.allowP2 = true;

		// The face is the trigger child and carries the sound; the Mur parent's Animator holds
		// estDetruite.
		GameObject faceMur = Enfant("Mur", "FaceMur", 4, -3);
		faceMur.AddComponent<DestructionMur>();
		faceMur.AddComponent<AudioSource>();

		// A separate character with its own movement and crate scripts. At y -10 it is too far
		// away to overlap anything but its own crate.
		GameObject perso = Corps("Perso", 0, -10);
		perso.AddComponent<PersoScript>();
		perso.AddComponent<DeplacementCaisse>();
		Caisse("CaisseBis", 3, -10);

		// Menu buttons stand in a column at x -10. Jouer's click word reaches them by name.
		Menu<Niveau1>("Niveau1", 0);
		Menu<Niveau2>("Niveau2", -2);
		Menu<Quitter>("Quitter", -4);
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so everything made here is in
	/// the scene at once.
	/// </summary>
	static GameObject Objet(string nom, float x, float y) {
		GameObject objet = new GameObject(nom);
		objet.transform.position = new Vector3(x, y, 0);
		return objet;
	}

	/// <summary>
	/// A sprite with a body and a solid box of size 1. The Rigidbody2D lets it set off triggers.
	/// </summary>
	static GameObject Corps(string nom, float x, float y) {
		GameObject corps = Objet(nom, x, y);
		corps.AddComponent<SpriteRenderer>();
		corps.AddComponent<Rigidbody2D>();
		corps.AddComponent<BoxCollider2D>();
		return corps;
	}

	/// <summary>
	/// Tagged Player, and given an Animator that holds its movement parameters, such as moveX and
	/// moveY.
	/// </summary>
	static GameObject Personnage(string nom, float x, float y) {
		GameObject personnage = Corps(nom, x, y);
		personnage.tag = "Player";
		personnage.AddComponent<Animator>();
		return personnage;
	}

	/// <summary>
	/// The crate has both a trigger box and a body, so it gets trigger messages with any enabled
	/// box that overlaps it, solid or not.
	/// </summary>
	static void Caisse(string nom, float x, float y) {
		GameObject caisse = Corps(nom, x, y);
		caisse.tag = "Caisse";
		caisse.GetComponent<BoxCollider2D>().isTrigger = true;
		caisse.AddComponent<PasDeGlissade>();
	}

	/// <summary>
	/// A trigger without a body: it gets messages only against boxes of objects that have a
	/// Rigidbody2D.
	/// </summary>
	static GameObject Declencheur(string nom, float x, float y) {
		GameObject declencheur = Objet(nom, x, y);
		declencheur.AddComponent<BoxCollider2D>().isTrigger = true;
		return declencheur;
	}

	static GameObject Anime(string nom, float x, float y) {
		GameObject anime = Objet(nom, x, y);
		anime.AddComponent<Animator>();
		return anime;
	}

	// A trigger child of an Animator, at the same place, as the scripts that set their parent's Animator need.
	static GameObject Enfant(string parent, string nom, float x, float y) {
		GameObject enfant = Declencheur(nom, x, y);
		enfant.transform.parent = Anime(parent, x, y).transform;
		return enfant;
	}

	/// <summary>
	/// The box is solid and there is no body, so menu buttons get no trigger messages. They react
	/// only to click, and the AudioSource lets tests see that a sound started.
	/// </summary>
	static void Menu<T>(string nom, float y) where T : MonoBehaviour, new() {
		GameObject bouton = Objet(nom, -10, y);
		bouton.AddComponent<BoxCollider2D>();
		bouton.AddComponent<AudioSource>();
		bouton.AddComponent<T>();
	}
}

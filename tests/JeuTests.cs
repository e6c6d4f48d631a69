/*
 * Plays the level that Program.Construire builds by feeding Program.Jouer input lines, then reads
 * the scene to check what the game scripts did. The constructor rebuilds the level before each
 * test, because xUnit makes a new instance for each test. The scene is static, so tests must not
 * run in parallel. The helpers find objects by name, move them and read an Animator's bool, so
 * each assertion checks state that the scripts set during the frames.
 */
using UnityEngine;
using Xunit;

// The scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the level as the start builds it.
public class JeuTests {
	/// <summary>
	/// Construire calls Engine.Clear first, so nothing left by an earlier test remains.
	/// </summary>
	public JeuTests() {
		Program.Construire();
	}

	/// <summary>
	/// Gives null once the object is destroyed; LaClefOuvreUnePorte relies on this.
	/// </summary>
	static GameObject Objet(string nom) {
		return GameObject.Find(nom);
	}

	static SwitchPersoAndMovement Persos {
		get { return Objet("GlobalGameObject").GetComponent<SwitchPersoAndMovement>(); }
	}

	static void Placer(string nom, float x, float y) {
		Objet(nom).transform.position = new Vector3(x, y, 0);
	}

	/// <summary>
	/// Reads isActivated unless told otherwise; a parameter that no script has set reads as false.
	/// </summary>
	static bool Active(string nom, string parametre = "isActivated") {
		return Objet(nom).GetComponent<Animator>().GetBool(parametre);
	}

	[Fact]
	public void LesTouchesChoisissentUnPersonnageAutorise() {
		// One frame with key 3 selects Ca. Key 2 is then refused while player 2 is forbidden and
		// accepted once it is allowed again.
		Program.Jouer("1 3");
		Assert.Equal("Ca", Persos.selectedPlayer.name);
		Persos.allowPlayer2 = false;
		Program.Jouer("1 2");
		Assert.Equal("Ca", Persos.selectedPlayer.name);
		Persos.allowPlayer2 = true;
		Program.Jouer("1 2");
		Assert.Equal("SurMoi", Persos.selectedPlayer.name);
		// With no key pressed, forbidding the selected SurMoi moves the selection to Ca, and
		// forbidding Ca then moves it to Moi.
		Persos.allowPlayer2 = false;
		Program.Jouer("1");
		Assert.Equal("Ca", Persos.selectedPlayer.name);
		Persos.allowPlayer3 = false;
		Program.Jouer("1");
		Assert.Equal("Moi", Persos.selectedPlayer.name);
	}

	[Fact]
	public void LePersonnageChoisiSeDeplaceEtLaCameraLeSuit() {
		GameObject moi = Objet("Moi");
		// Ten frames of 0.02 s at speed 10 on each axis move Moi 10 × 0.02 × 10 = 2 units right
		// and up.
		Program.Jouer("10 right up");
		Assert.Equal(10, moi.GetComponent<Rigidbody2D>().velocity.y);
		Assert.Equal("2.00, 2.00", Program.Position(moi));
		Assert.Equal(1, moi.GetComponent<Animator>().GetFloat("moveX"));
		Assert.Equal(1, moi.GetComponent<Animator>().GetFloat("moveY"));
		// One more frame with no axis held: Moi stays put, the camera comes to Moi's (2, 2), and
		// the others keep their places.
		Program.Jouer("1");
		Assert.Equal("2.00, 2.00", Program.Position(Objet("Main Camera")));
		Assert.Equal("0.00, 3.00", Program.Position(Objet("SurMoi")));
		Assert.Equal("0.00, -3.00", Program.Position(Objet("Ca")));
	}

	[Fact]
	public void PersoPoseLaCaisseQuIlAPrise() {
		GameObject caisse = Objet("CaisseBis");
		// Perso at x 2.5 overlaps CaisseBis at x 3, since 0.5 × 2 < 1 + 1. fire picks the crate up
		// and hides it.
		Placer("Perso", 2.5f, -10);
		Program.Jouer("1 fire");
		Assert.False(caisse.renderer.enabled);
		// Five frames at speed 5 move Perso 0.5, to x 3. The crate is put down two units below, at
		// (3, -12), as the same object.
		Program.Jouer("5 right");
		Program.Jouer("1 fire");
		Assert.Same(caisse, Objet("CaisseBis"));
		Assert.True(caisse.renderer.enabled);
		Assert.Equal("3.00, -12.00", Program.Position(caisse));
	}

	[Fact]
	public void LeZoomResteEntre6Et13() {
		Camera camera = Objet("Main Camera").GetComponent<Camera>();
		// The size starts at 8 and goes up one unit per frame: 9 after one frame. Ten more would
		// give 19, but it stops at 13; ten frames of zoomin from 13 stop at 6.
		Program.Jouer("zoomout");
		Assert.Equal(9, camera.orthographicSize);
		Program.Jouer("10 zoomout");
		Assert.Equal(13, camera.orthographicSize);
		Program.Jouer("10 zoomin");
		Assert.Equal(6, camera.orthographicSize);
	}

	[Fact]
	public void PersoVaASaVitesseMax() {
		// Full speed from the first frame: 10 × 0.02 × 5 = 1 unit to the left.
		Program.Jouer("10 left");
		Assert.Equal(-5, Objet("Perso").GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal("-1.00, -10.00", Program.Position(Objet("Perso")));
	}

	[Fact]
	public void SeulMoiPorteLaCaisse() {
		GameObject caisse = Objet("Caisse");
		// Moi at x 3.5 overlaps the crate at (4, 0). While SurMoi is selected, fire does nothing;
		// with Moi selected, the crate is hidden and its box disabled.
		Placer("Moi", 3.5f, 0);
		Program.Jouer("1 2");
		Program.Jouer("1 fire");
		Assert.True(caisse.renderer.enabled);
		Program.Jouer("1 1");
		Program.Jouer("1 fire");
		Assert.False(caisse.renderer.enabled);
		Assert.False(caisse.GetComponent<BoxCollider2D>().enabled);
		// The next fire drops the crate two below Moi; with Moi standing on it again, fire takes
		// it back.
		Program.Jouer("1 fire");
		Assert.True(caisse.renderer.enabled);
		Assert.Equal("3.50, -2.00", Program.Position(caisse));
		Placer("Moi", 3.5f, -2);
		Program.Jouer("1 fire");
		Assert.False(caisse.renderer.enabled);
	}

	[Fact]
	public void UneCaisseSurLeBoutonOuvreLesPortes() {
		// At x 9, one unit from the button at (8, -2), the crate leaves the doors unchanged. At
		// 8.5 it swaps them, and moving it back away undoes this.
		Placer("Caisse", 9, -2);
		Program.Jouer("1");
		Assert.False(Active("PorteBouton"));
		Assert.True(Active("PorteBoutonInverse"));
		Placer("Caisse", 8.5f, -2);
		Program.Jouer("1");
		Assert.True(Active("PorteBouton"));
		Assert.False(Active("PorteBoutonInverse"));
		Placer("Caisse", 4, 0);
		Program.Jouer("1");
		Assert.False(Active("PorteBouton"));
		Assert.True(Active("PorteBoutonInverse"));
	}

	[Fact]
	public void SurMoiActionneLeLevier() {
		// Moi at the lever changes nothing. SurMoi, once selected with key 2, switches it on with
		// e, and a second e switches it off.
		Placer("Moi", 4, 3);
		Program.Jouer("1 e");
		Assert.False(Active("PorteLevier"));
		Placer("SurMoi", 4, 3);
		Program.Jouer("1 2");
		Program.Jouer("1 e");
		Assert.True(Active("PorteLevier"));
		Assert.True(Active("Levier"));
		Assert.False(Active("PorteLevierInverse"));
		Program.Jouer("1 e");
		Assert.False(Active("PorteLevier"));
		Assert.False(Active("Levier"));
		Assert.True(Active("PorteLevierInverse"));
	}

	[Fact]
	public void LaClefOuvreUnePorte() {
		RamasseClef ramasseClef = Objet("Moi").GetComponent<RamasseClef>();
		// At 11, Moi's box just touches the key without overlapping: 1 × 2 is not below 2. One
		// frame right moves Moi 0.2, to 11.2, where 0.8 × 2 < 2, so the key is picked up and
		// destroyed.
		Placer("Moi", 16, 0);
		Program.Jouer("1");
		Assert.False(Active("PorteClef"));
		Placer("Moi", 11, 0);
		Program.Jouer("right");
		Assert.Null(Objet("Clef"));
		Assert.True(ramasseClef.clef);
		// Back at the lock with the key, the door opens and the key is used up.
		Placer("Moi", 16, 0);
		Program.Jouer("1");
		Assert.True(Active("PorteClef"));
		Assert.False(ramasseClef.clef);
	}

	[Fact]
	public void CaDetruitLeMur() {
		// Each fire line runs one frame. Moi at the wall does nothing; Ca placed there, without
		// being selected, destroys the wall and starts its sound.
		Placer("Moi", 4, -3);
		Program.Jouer("fire");
		Assert.False(Active("Mur", "estDetruite"));
		Assert.False(Objet("FaceMur").audio.isPlaying);
		Placer("Ca", 4, -3);
		Program.Jouer("fire");
		Assert.True(Active("Mur", "estDetruite"));
		Assert.True(Objet("FaceMur").audio.isPlaying);
	}

	[Fact]
	public void LeTeleporteurDeplaceLesPersonnagesDansLeNoir() {
		// The first frame on the teleporter forbids player 3 and starts the fade. The overlay then
		// darkens by 0.02 each frame, to about 0.8 after 40 more frames, and nobody has moved yet.
		Placer("Moi", 20, 0);
		Program.Jouer("1");
		Assert.False(Persos.allowPlayer3);
		Program.Jouer("40");
		SpriteRenderer noir = Objet("Fade").GetComponent<SpriteRenderer>();
		Assert.InRange(noir.color.a, 0.8f, 0.9f);
		Assert.Equal("20.00, 0.00", Program.Position(Objet("Moi")));
		// About ten frames later the overlay is fully dark and the characters have moved; 51 more
		// frames clear it again.
		Program.Jouer("10");
		Assert.Equal("30.00, 0.00", Program.Position(Objet("Moi")));
		Assert.Equal("30.00, 3.00", Program.Position(Objet("SurMoi")));
		Assert.Equal("-6.00, -3.00", Program.Position(Objet("Ca")));
		Program.Jouer("51");
		Assert.Equal(0, noir.color.a);
	}

	[Fact]
	public void LaZoneChangeLesPersonnagesAutorises() {
		// SurMoi entering the zone allows players 1 and 2 and forbids player 3, so key 3 leaves
		// Moi selected.
		Persos.allowPlayer2 = false;
		Placer("SurMoi", 8, 3);
		Program.Jouer("1");
		Assert.True(Persos.allowPlayer1);
		Assert.True(Persos.allowPlayer2);
		Assert.False(Persos.allowPlayer3);
		Program.Jouer("1 3");
		Assert.Equal("Moi", Persos.selectedPlayer.name);
	}

	[Fact]
	public void LOrdreDAffichageSuitY() {
		// At y 3, SurMoi gets order 0 and Ca at y -3 gets order 3. Moving Ca to y 5 puts Ca at 0
		// and SurMoi at 1.
		Program.Jouer("1");
		Assert.Equal(0, Objet("SurMoi").renderer.sortingOrder);
		Assert.Equal(3, Objet("Ca").renderer.sortingOrder);
		Placer("Ca", 0, 5);
		Program.Jouer("1");
		Assert.Equal(0, Objet("Ca").renderer.sortingOrder);
		Assert.Equal(1, Objet("SurMoi").renderer.sortingOrder);
	}

	[Fact]
	public void LaCaisseNeGlissePas() {
		// Speed 10 over two frames would cover 0.4, but the crate moves only the first frame's
		// 0.2.
		Objet("Caisse").GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
		Program.Jouer("2");
		Assert.Equal("4.20, 0.00", Program.Position(Objet("Caisse")));
	}

	[Theory]
	[InlineData("Niveau1", "SecondeLevel")]
	[InlineData("Niveau2", "troisiemeNiveau")]
	[InlineData("Quitter", null)]
	public void UnClicSurUnBoutonDuMenu(string bouton, string niveau) {
		// click reaches the button before the frame runs. Quitter should load no level, leaving
		// the null that Construire set, and request a quit.
		Program.Jouer("click " + bouton);
		Assert.True(Objet(bouton).audio.isPlaying);
		Assert.Equal(niveau, Application.loadedLevelName);
		Assert.Equal(niveau == null, Application.quitRequested);
	}
}

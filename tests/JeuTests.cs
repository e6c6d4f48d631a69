using UnityEngine;
using Xunit;

// The scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the level as the start builds it.
public class JeuTests {
	public JeuTests() {
		Program.Construire();
	}

	static GameObject Objet(string nom) {
		return GameObject.Find(nom);
	}

	static SwitchPersoAndMovement Persos {
		get { return Objet("GlobalGameObject").GetComponent<SwitchPersoAndMovement>(); }
	}

	static void Placer(string nom, float x, float y) {
		Objet(nom).transform.position = new Vector3(x, y, 0);
	}

	static bool Active(string nom, string parametre = "isActivated") {
		return Objet(nom).GetComponent<Animator>().GetBool(parametre);
	}

	[Fact]
	public void LesTouchesChoisissentUnPersonnageAutorise() {
		Program.Jouer("1 3");
		Assert.Equal("Ca", Persos.selectedPlayer.name);
		Persos.allowPlayer2 = false;
		Program.Jouer("1 2");
		Assert.Equal("Ca", Persos.selectedPlayer.name);
		Persos.allowPlayer2 = true;
		Program.Jouer("1 2");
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
		Program.Jouer("10 right up");
		Assert.Equal(10, moi.GetComponent<Rigidbody2D>().velocity.y);
		Assert.Equal("2.00, 2.00", Program.Position(moi));
		Assert.Equal(1, moi.GetComponent<Animator>().GetFloat("moveX"));
		Assert.Equal(1, moi.GetComponent<Animator>().GetFloat("moveY"));
		Program.Jouer("1");
		Assert.Equal("2.00, 2.00", Program.Position(Objet("Main Camera")));
		Assert.Equal("0.00, 3.00", Program.Position(Objet("SurMoi")));
		Assert.Equal("0.00, -3.00", Program.Position(Objet("Ca")));
	}

	[Fact]
	public void PersoPoseLaCaisseQuIlAPrise() {
		GameObject caisse = Objet("CaisseBis");
		Placer("Perso", 2.5f, -10);
		Program.Jouer("1 fire");
		Assert.False(caisse.renderer.enabled);
		Program.Jouer("5 right");
		Program.Jouer("1 fire");
		Assert.Same(caisse, Objet("CaisseBis"));
		Assert.True(caisse.renderer.enabled);
		Assert.Equal("3.00, -12.00", Program.Position(caisse));
	}
}

using UnityEngine;

/// <summary>
/// Black overlay over the screen: In darkens it, then sends the action to the target once; Out clears it.
/// The overlay is made on first use in each scene, so nothing is placed by hand.
/// </summary>
public class Fade : MonoBehaviour {
	public float fadeTime = 1f;
	//1 assombrit, -1 éclaircit, 0 immobile
	private float sens;
	private GameObject cible;
	private string action;

	public static void In(GameObject target, string action) {
		Fade fade = Ecran();
		fade.cible = target;
		fade.action = action;
		fade.sens = 1;
	}

	public static void Out() {
		Ecran().sens = -1;
	}

	static Fade Ecran() {
		GameObject ecran = GameObject.Find("Fade");
		if (ecran == null) {
			ecran = new GameObject("Fade");
			SpriteRenderer noir = ecran.AddComponent<SpriteRenderer>();
			noir.color = new Color(0, 0, 0, 0);
			// Drawn in front of the depth sorted sprites.
			noir.sortingOrder = 1000;
			ecran.AddComponent<Fade>();
		}
		return ecran.GetComponent<Fade>();
	}

	void Update () {
		SpriteRenderer noir = GetComponent<SpriteRenderer>();
		float alpha = noir.color.a + sens * Time.deltaTime / fadeTime;
		if (alpha <= 0 || alpha >= 1) {
			alpha = alpha <= 0 ? 0 : 1;
			sens = 0;
		}
		noir.color = new Color(0, 0, 0, alpha);
		if (alpha == 1 && cible != null) {
			GameObject target = cible;
			cible = null;
			target.SendMessage(action);
		}
	}
}

/*
 * Zeroes this object's Rigidbody2D velocity on every rendered frame, cancelling any drift.
 */
using UnityEngine;

public class PasDeGlissade : MonoBehaviour {
	


	void Update () {
		rigidbody2D.velocity = new Vector2 (0, 0);
	}
}

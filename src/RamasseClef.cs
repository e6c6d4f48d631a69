/*
 * Tracks whether this object carries a key: touching a Clef-tagged trigger sets clef and destroys
 * the key.
 */
using UnityEngine;

public class RamasseClef : MonoBehaviour {

	public bool clef;

	// Use this for initialization
	void Start () {
		clef = false;
	}
	
	void OnTriggerEnter2D(Collider2D col) {
				print (clef);
		if (col.gameObject.transform.tag == "Clef") {
			clef = true;
			Destroy(col.gameObject);
			print (clef);
		
		}
	}
}

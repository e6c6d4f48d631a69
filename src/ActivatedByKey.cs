/*
 * On any trigger entry, if Moi holds a key, animates the parent open and consumes the key.
 */
using UnityEngine;

public class ActivatedByKey : MonoBehaviour {

	void OnTriggerEnter2D () {
	GameObject moi = GameObject.Find("Moi");

	if(moi.GetComponent<RamasseClef>().clef) {
		transform.parent.gameObject.GetComponent<Animator>().SetBool("isActivated",true);
		moi.GetComponent<RamasseClef>().clef = false;

		
		}
	}

}

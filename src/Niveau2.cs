/*
 * Releasing a click on this object plays its sound, then loads troisiemeNiveau.
 */
using UnityEngine;

public class Niveau2 : MonoBehaviour {
	public void OnMouseUp (){
		audio.Play ();

		Application.LoadLevel ("troisiemeNiveau");

	}
}

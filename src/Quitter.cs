/*
 * Releasing a click on this object plays its sound, then quits the application.
 */
using UnityEngine;

public class Quitter : MonoBehaviour {

	public void OnMouseUp (){
		audio.Play ();
		Application.Quit ();
	}
}

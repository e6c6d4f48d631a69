/*
 * Releasing a click on this object plays its sound, then loads SecondeLevel.
 */
using UnityEngine;

public class Niveau1 : MonoBehaviour {

	public void OnMouseUp (){
		audio.Play ();
		Application.LoadLevel ("SecondeLevel");
	}
}

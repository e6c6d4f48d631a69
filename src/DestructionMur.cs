using UnityEngine;

/// <summary>
/// Wall that plays its destruction animation when the object named "Ca" presses Fire1 inside its
/// trigger.
/// </summary>
public class DestructionMur : MonoBehaviour {


	void OnTriggerStay2D(Collider2D co) {				//Si collision
		print("J'suis dedans !");

		if(Input.GetButtonDown("Fire1") && co.transform.name == "Ca"){
			print("Test");
			
			// Sets the parent's Animator, so this script sits on a child trigger of the wall.
			transform.parent.gameObject.GetComponent<Animator>().SetBool ("estDetruite" ,true);       //Passage de l'Animator en "estDetruite" (valeur true).
			gameObject.audio.Play ();                      //Son de destruction.
			
		}
	}




}

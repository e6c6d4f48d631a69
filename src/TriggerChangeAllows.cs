/*
 * Any collider entering this trigger copies its three allow flags onto SwitchPersoAndMovement,
 * whose next Update moves selectedPlayer off a disallowed character.
 */
using UnityEngine;

public class TriggerChangeAllows : MonoBehaviour {
	
	public bool allowP1;
	public bool allowP2;
	public bool allowP3; 
	
	void OnTriggerEnter2D(Collider2D coll){
		GameObject global = GameObject.Find ("GlobalGameObject");			

		SwitchPersoAndMovement globalSwitchPersoMovement = global.GetComponent<SwitchPersoAndMovement> ();
		globalSwitchPersoMovement.allowPlayer1 = allowP1;

		globalSwitchPersoMovement.allowPlayer2 = allowP2;
		globalSwitchPersoMovement.allowPlayer3 = allowP3;
	}
	
}

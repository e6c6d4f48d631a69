/*
 * When Moi enters this trigger, it pushes this teleporter's allow flags to the global
 * SwitchPersoAndMovement and hands Fade.In the name tp. tp moves SurMoi, Ca and Moi to their
 * destinations, then calls Fade.Out.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {

	public GameObject destinationDuMoi;
	public GameObject destinationDuCa;
	public GameObject destinationDuSurMoi;
	
	private Collider2D collideJoueur;

	public bool allowP1;
	public bool allowP2;
	public bool allowP3; 
    
    void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.transform.name == "Moi"){
			GameObject global = GameObject.Find ("GlobalGameObject");
			
			SwitchPersoAndMovement globalSwitchPersoMovement = global.GetComponent<SwitchPersoAndMovement> ();
			globalSwitchPersoMovement.allowPlayer1 = allowP1;
			
			if(allowP2 == false){
				// A disallowed character gets its SPOUT object as destination, so tp still has a
				// target.
				destinationDuSurMoi = GameObject.Find("SurMoi_SPOUT");
			}
			if(allowP3 == false){
				destinationDuCa = GameObject.Find ("Ca_SPOUT");
			}
			
			globalSwitchPersoMovement.allowPlayer2 = allowP2;
			globalSwitchPersoMovement.allowPlayer3 = allowP3;
			
			// tp takes no arguments, so Moi's collider is kept here for it.
			collideJoueur = coll;
			Fade.In(this.gameObject, "tp");
		}
	}

	void tp(){

		GameObject SurMoi = GameObject.Find("SurMoi");
		GameObject Ca = GameObject.Find ("Ca");
		SurMoi.transform.position = destinationDuSurMoi.transform.position;
		Ca.transform.position = destinationDuCa.transform.position;

		collideJoueur.gameObject.transform.position = destinationDuMoi.transform.position;

		Fade.Out();
	}
	
}

using UnityEngine;

/// <summary>
/// Crate carrying for any player; the held crate is remembered in caisse until dropped.
/// </summary>
public class DeplacementCaisse : MonoBehaviour {
	private bool aCaisse;
	private GameObject caisse;
	public float decalage = 0.1f;
	
	
	/// <summary>
	/// GetButtonDown is true only in the frame of the press, so pickup needs that press to land
	/// during a trigger callback.
	/// </summary>
	public void OnTriggerStay2D(Collider2D coll){
		//Si le joueur n'est pas en possession d'une caisse, que l'ibject rentrant en collision avec le trigger possède le tag "Caisse" et que le joueur appuie sur le bouton "Fire1" de la console alors
		if(aCaisse == false && coll.gameObject.tag== "Caisse" && Input.GetButtonDown ("Fire1")){
			//Assigne l'object rentrant en collision à l'object que le joueur porte
			caisse = coll.gameObject;
			//Cache l'object rentrant en collision
			coll.gameObject.renderer.enabled = false;
			//Le joueur est est possession de l'object à déplacer
			aCaisse = true;
		}
	}

	/// <summary>
	/// Pickup and drop share Fire1; a pickup setting aCaisse in the same step may be dropped right
	/// away depending on callback order.
	/// </summary>
	public void FixedUpdate () {
		//Si le joueur est assez proche de l'obnject à déplacer et qu'il a éfectué le l'action de déplacement alors
		if(Input.GetButtonDown("Fire1") && aCaisse == true){
			//L'objet est réplacé en fonction de la position dy joeur
			caisse.transform.position = new Vector3(transform.position.x,transform.position.y-2.0f,transform.position.z);
			//Sa visibilité est effective
			caisse.renderer.enabled = true;
			//Le joueur ne porte plus l'objet à déplacer
			aCaisse = false;
		}
	}
}

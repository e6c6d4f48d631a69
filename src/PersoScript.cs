/*
 * Each physics step sets this object's velocity straight from the Horizontal and Vertical axes, so
 * full right gives (5, 0).
 */
using UnityEngine;

public class PersoScript : MonoBehaviour {
	public float maxSpeed = 5f;

	void FixedUpdate () {

	
		
		//Mouvement Haut/Bas/Gauche/Droite
		float horizontal = Input.GetAxis("Horizontal");
		float vertical = Input.GetAxis ("Vertical");
		rigidbody2D.velocity = new Vector2 (horizontal * maxSpeed, vertical * maxSpeed);
	}	


}

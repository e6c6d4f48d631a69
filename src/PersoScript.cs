using UnityEngine;

public class PersoScript : MonoBehaviour {
	public float maxSpeed = 5f;

	void FixedUpdate () {

	
		
		//Mouvement Haut/Bas/Gauche/Droite
		float horizantal = Input.GetAxis("Horizontal");
		float vertical = Input.GetAxis ("Vertical");
		// GetAxis is smoothed, so speed ramps up to maxSpeed rather than jumping.
		rigidbody2D.velocity = new Vector2 (horizantal * maxSpeed, vertical * maxSpeed);
	}	


}

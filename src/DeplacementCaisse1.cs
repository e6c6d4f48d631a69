using UnityEngine;

/// <summary>
/// Crate carrying restricted to Player1; the crate is hidden rather than destroyed so it can be
/// dropped again.
/// </summary>
public class DeplacementCaisse1 : MonoBehaviour {
    private bool aCaisse;
    private GameObject caisse;

	//Gestion des personnages / changement de perso croisé avec DeplacementCaisse
	public GameObject Player1;
	public GameObject Player2;
	public GameObject Player3;
	private GameObject selectedPlayer;
	public float decalage = 0.1f;

	void Start ()
	{
		// The public Player fields are overwritten from the shared SwitchPersoAndMovement, so
		// Inspector values here have no effect.
		Player1 = GameObject.Find("GlobalGameObject").GetComponent<SwitchPersoAndMovement> ().Player1;
		Player2 = GameObject.Find("GlobalGameObject").GetComponent<SwitchPersoAndMovement> ().Player2;
		Player3 = GameObject.Find("GlobalGameObject").GetComponent<SwitchPersoAndMovement> ().Player3;
	}





    public void OnTriggerStay2D(Collider2D coll)
    {
        //Si le joueur n'est pas en possession d'une caisse, que l'ibject rentrant en collision avec le trigger possède le tag "Caisse" et que le joueur appuie sur le bouton "Fire1" de la console alors
        if (aCaisse == false && coll.gameObject.tag == "Caisse" && Input.GetButtonDown("Fire1") && selectedPlayer == Player1)
        {
            //Assigne l'object rentrant en collision à l'object que le joueur porte
            caisse = coll.gameObject;
            //Cache l'objet et désactive son collider
            coll.gameObject.renderer.enabled = false;
            // Disabling the collider stops the hidden crate from blocking movement or being picked
            // up again.
            caisse.GetComponent<BoxCollider2D>().enabled = false ;
            //Le joueur est est possession de l'object à déplacer
            aCaisse = true;
        }
    }

    public void FixedUpdate()
    {
        /*Gestion des personnages (sert principalement à attacher la caisse au bon perso, pour ne pas le changer à chaque fois)*/
		selectedPlayer = GameObject.Find("GlobalGameObject").GetComponent<SwitchPersoAndMovement> ().selectedPlayer;

        //Si le joueur est assez proche de l'objet à déplacer et qu'il a éfectué le l'action de déplacement alors
        if (Input.GetButtonDown("Fire1") && aCaisse == true && selectedPlayer == Player1)
        {
            //L'objet est réplacé en fonction de la position dy joeur
            caisse.transform.position = new Vector3(transform.position.x,transform.position.y-2.0f,transform.position.z);
            //Sa visibilité est effective
            caisse.renderer.enabled = true;
            //Son collider est réactivé pour qu'elle puisse être reprise
            caisse.GetComponent<BoxCollider2D>().enabled = true;
            //Le joueur ne porte plus l'objet à déplacer
            aCaisse = false;
        }


    }
}

using UnityEngine;

/// <summary>
/// Lever usable only by Player2; each press inverts the ON and OFF object lists.
/// </summary>
public class Lever : MonoBehaviour {

	public GameObject[] objets_actif_ON;
	public GameObject[] objets_actif_OFF;
	private bool etatActuel;

	public GameObject Player2;
	private GameObject selectedPlayer;

	// Use this for initialization
	void Start () {
		Player2 = GameObject.Find("GlobalGameObject").GetComponent<SwitchPersoAndMovement> ().Player2;

		// The lever's own parent Animator is set inside this loop, so with an empty ON list the
		// lever sprite is never set.
		foreach(GameObject objet in objets_actif_ON){
			objet.GetComponent<Animator>().SetBool("isActivated"
			                                       ,etatActuel);
			transform.parent.GetComponent<Animator>().SetBool("isActivated"
			                                                  ,etatActuel);
		}		
		//Si des objets ont été affecté à la liste des objets à activer lorsque le levier est déclenché
		foreach(GameObject objet in objets_actif_OFF){
			objet.GetComponent<Animator>().SetBool("isActivated"
			                                       ,!etatActuel);
		}
		// After setup etatActuel is true, so the first E press turns ON objects on and OFF objects
		// off.
		etatActuel = !etatActuel;
	}

	void OnTriggerStay2D(Collider2D collision) {
        // Requires the object named "SurMoi" in the trigger and Player2 selected, pressing E in
        // that same frame.
        if (collision.gameObject.transform.name == "SurMoi" && selectedPlayer == Player2 && Input.GetKeyDown(KeyCode.E))
        {
            foreach (GameObject objet in objets_actif_ON)
            {
                objet.GetComponent<Animator>().SetBool("isActivated"
                                                       , etatActuel);
    				transform.parent.GetComponent<Animator>().SetBool("isActivated"
				                                                  ,etatActuel);
            }
            //Si des objets ont été affecté à la liste des objets à activer lorsque le levier est déclenché
            foreach (GameObject objet in objets_actif_OFF)
            {
                objet.GetComponent<Animator>().SetBool("isActivated"
                                                       , !etatActuel);
            }
            // Flipped after applying, so etatActuel always holds the value the next press will
            // apply.
            etatActuel = !etatActuel;
            
        }
        
	}

	void FixedUpdate(){
		// Cached each physics step for the check in OnTriggerStay2D.
		selectedPlayer = GameObject.Find("GlobalGameObject").GetComponent<SwitchPersoAndMovement> ().selectedPlayer;
	}
	
}

using UnityEngine;

/// <summary>
/// Pressure plate that drives door Animators from whether any "Caisse" object lies within one unit
/// of it.
/// </summary>
public class BoxButton : MonoBehaviour {
	//Liste des objets à activer au clic sur le bouton
	public GameObject [] objets_a_activer;
	//Liste des objets à désactiver au clic sur le bouton
	public GameObject [] objets_a_activer_reverse;
	//le bouton a deux états on le définit ici
	private bool etatActuel;
	//Liste des caisses présentes dans le jeux
	private GameObject [] listeCaisses;
	// Use this for initialization
	void Start () {
		//Recuperation de toutes les caisses du jeux
		listeCaisses = GameObject.FindGameObjectsWithTag("Caisse");
		//Si des oeux ont été affecté à la liste des objets à activer lorsque le bouton est déclenché
		foreach(GameObject objet in objets_a_activer){
			// etatActuel is still false here, so listed objects start off and reverse objects
			// start on.
			objet.GetComponent<Animator>().SetBool("isActivated"
			                                       ,etatActuel);
		}
		//Si des oeux ont été affecté à la liste des objets à activer lorsque le bouton est déclenché
		foreach(GameObject objet in objets_a_activer_reverse){
			objet.GetComponent<Animator>().SetBool("isActivated"
			                                       ,!etatActuel);
		}
		// Leaves etatActuel true after setup; the first FixedUpdate with no crate flips everything
		// back to the same start state.
		etatActuel = !etatActuel;
	}

	/// <summary>
	/// Strict bounds make a 2 by 2 square centred on the plate; a crate at exactly plus or minus 1
	/// does not count.
	/// </summary>
	bool aUneCaisseDessus(){
		bool resultat = false;
		//Verification de la présences de caisse sur le bouton
		foreach(GameObject caisse in listeCaisses){
			// Pressing P logs every crate's position beside the plate's position.
			if(Input.GetKeyDown(KeyCode.P)){
				print("caisseX = " + caisse.transform.position.x + ", caisseY = " + caisse.transform.position.y);
				print("interX = " + transform.position.x + ", interY = " + transform.position.y);
			}
			//Si il y a une caisse sur le bouton alors l'ibject résultat n'a plus pour valeur false mais true
			if(caisse.transform.position.x > transform.position.x-1
			   && caisse.transform.position.x < transform.position.x+1
			   && caisse.transform.position.y > transform.position.y-1
			   && caisse.transform.position.y < transform.position.y+1){
				resultat =  true;
			}
		}
		//La fonction renvoie le résultat de la supposé
		return resultat;
	}
	
	/// <summary>
	/// Animators change only when the detection disagrees with etatActuel, so they are not reset
	/// every physics step.
	/// </summary>
	void FixedUpdate () {
		//Ici nous comparons l'etat actuel du bouton avec sa condition de détection si l'état actuel est false mais que la detection renvoi true on lance la suite de code sinon si l'état  actuel est true mais que la detction renvoi false on lance la suite de code
		if(aUneCaisseDessus() && etatActuel == false){
			etatActuel =! etatActuel;
			//Si des oeux ont été affecté à la liste des objets à activer lorsque le bouton est déclenché
			foreach(GameObject objet in objets_a_activer){
				objet.GetComponent<Animator>().SetBool("isActivated"
				                                       ,etatActuel);
			}
			foreach(GameObject objet in objets_a_activer_reverse){
				objet.GetComponent<Animator>().SetBool("isActivated"
				                                       ,!etatActuel);
			}
		}else if(!aUneCaisseDessus() && etatActuel == true){
			etatActuel =! etatActuel;
			//Si des oeux ont été affecté à la liste des objets à activer lorsque le bouton est déclenché
			foreach(GameObject objet in objets_a_activer){
				objet.GetComponent<Animator>().SetBool("isActivated"
				                                       ,etatActuel);
			}
			foreach(GameObject objet in objets_a_activer_reverse){
				objet.GetComponent<Animator>().SetBool("isActivated"
				                                       ,!etatActuel);
			}
		}
	}
}

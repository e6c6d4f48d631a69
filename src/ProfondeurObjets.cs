using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Depth sorts sprites by y so lower objects draw in front.
/// </summary>
public class ProfondeurObjets : MonoBehaviour {
	public string [] listeTag;
	private List<GameObject> listeObjet;
	// Use this for initialization
	public void Start () {
		// Objects are collected once; those spawned later are not sorted, and destroyed ones stay
		// in the list.
		listeObjet = new List<GameObject>();
		//Prend les indexs de la liste de tag  ex: tag[1] 
		foreach (string tag in listeTag){
			//cet objet va stockté les valeurs resultant de la recherche des objets par tag
			GameObject[] objet = GameObject.FindGameObjectsWithTag(tag);
			//Est executé pour chaque point d'index de la variable objet
			foreach(GameObject go in objet){
				if(go != null)
					//Cette instruction ajoute l'objet à la liste de  depart precedement initialisé
					listeObjet.Add(go);
			}
		}
	}
	
	// Update is called once per frame
	public void Update () {
		//Cette instruction permet de trier la liste de manière decendante suivant l'instruction sortByY
		listeObjet.Sort(sortByY);
		int i = 0;
		//Ici on applique à l'object listeObj qui est un element de la liste des objets de la scène préalablement triée différentes valeurs par exemple la ligne foreach applique les modification sur le renderer de l'objet
		foreach (GameObject obj in listeObjet){
			obj.renderer.sortingOrder = i;
			i++;
		}
	}
	//La ligne suivante est les valeurs par defaut de l'instruction de tri
	private int sortByY(GameObject a, GameObject b){
		// Descending y: with y 5 and y 2, y 5 comes first, gets order 0, and draws behind the
		// order 1 object.
		return b.transform.position.y.CompareTo(a.transform.position.y);
	}
}

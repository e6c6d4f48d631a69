/*
 * Empty MonoBehaviour: its Start and Update hooks do nothing.
 */
using UnityEngine;

public class PlayerTrigger : MonoBehaviour {
	
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}

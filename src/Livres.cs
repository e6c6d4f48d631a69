using UnityEngine;

/// <summary>
/// Empty Update; the component currently has no behaviour.
/// </summary>
public class Livres : MonoBehaviour {
	
	
	// Update is called once per frame
	void Update () {

	}
}

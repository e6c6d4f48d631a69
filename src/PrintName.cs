using UnityEngine;

/// <summary>
/// Empty Start and Update; the component does nothing yet.
/// </summary>
public class PrintName : MonoBehaviour
{
	
	// Debut du Programme
	void Start()
	{
	}
	
	// Update est appelé chaque images
	void Update()
	{
	}
}

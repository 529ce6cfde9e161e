/*
 * Receives trigger enter and exit messages and ignores both of them.
 */
using UnityEngine;

public class Trigger1432651434 : MonoBehaviour
{
	
	void OnTriggerEnter(Collider other)
	{
	}
	
	void OnTriggerExit(Collider other)
	{
	}

}

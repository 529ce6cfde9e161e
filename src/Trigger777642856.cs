/*
 * Receives only trigger entry messages, and its handler does nothing.
 */
using UnityEngine;

public class Trigger777642856 : MonoBehaviour
{
	
	void OnTriggerEnter(Collider other)
	{
	}


}

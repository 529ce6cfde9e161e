/*
 * Sets Map1.reloadTrigger2 on any entry and clears it on any exit.
 */
using UnityEngine;

public class Trigger777642832 : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		Map1.reloadTrigger2 = true;
	}
	
	private void OnTriggerExit(Collider other)
	{
		Map1.reloadTrigger2 = false;
	}
}

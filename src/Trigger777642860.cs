/*
 * Sets Map1.reloadTrigger1 on any entry and clears it on any exit.
 */
using UnityEngine;

public class Trigger777642860 : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		Map1.reloadTrigger1 = true;
	}
	
	private void OnTriggerExit(Collider other)
	{
		Map1.reloadTrigger1 = false;
	}
}

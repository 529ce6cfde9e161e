/*
 * Empty trigger component: colliders entering or exiting it do nothing.
 */
using UnityEngine;

public class Trigger510202943 : BaseTrigger
{
	void OnTriggerEnter (Collider other)
	{

	}

	void OnTriggerExit (Collider other)
	{
		
	}
}

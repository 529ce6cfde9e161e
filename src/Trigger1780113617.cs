/*
 * Holds Game.disableTriggerEnterExit true from any collider's entry until any collider's exit.
 */
using UnityEngine;

public class Trigger1780113617 : MonoBehaviour
{

	private void OnTriggerEnter(Collider other)
	{
		Game.disableTriggerEnterExit = true;
	}

	private void OnTriggerExit(Collider other)
	{
		Game.disableTriggerEnterExit = false;
	}

}

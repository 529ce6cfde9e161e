using UnityEngine;

public class Trigger510362970 : MonoBehaviour {
	
	// ------------------------------------------------------------------------------
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter (Collider other) {
		// Only sets Map5's static flag; no reload happens in this handler.
		Map5.reloadTrigger = true;
	}
}

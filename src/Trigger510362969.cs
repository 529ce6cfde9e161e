using UnityEngine;

/// <summary>
/// Both trigger handlers have empty bodies, so entering or leaving runs no code here.
/// </summary>
public class Trigger510362969 : BaseTrigger {
	// ------------------------------------------------------------------------------
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter (Collider other) {
	}
	
	// ------------------------------------------------------------------------------
	/// <summary>
	/// Raises the trigger exit event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerExit (Collider other) {
	}
}

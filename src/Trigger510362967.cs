using UnityEngine;

public class Trigger510362967 : MonoBehaviour {
	
	// ------------------------------------------------------------------------------
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>	
	void OnTriggerEnter (Collider other) {
		// Entering shows the crouch hint; OnTriggerExit calls the matching exit, so keep both
		// handlers paired.
		GameUtils.crouchEnterWithToast();
	}
	
	// ------------------------------------------------------------------------------
	/// <summary>
	/// Raises the trigger exit event.
	/// </summary>
	/// <param name="other">Other.</param>	
	void OnTriggerExit (Collider other) {
		GameUtils.crouchExitWithToast();
	}
}

using UnityEngine;

/// <summary>
/// All door closing comes from TriggerDoorCloseOnce; this override adds nothing.
/// </summary>
public class Trigger510362966 : TriggerDoorCloseOnce {
	// ------------------------------------------------------------------------------
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="collider">Collider.</param>
	public override void onEnter (Collider collider) {
		// call parent function
		base.onEnter(collider);
	}
}

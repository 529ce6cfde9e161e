using UnityEngine;

/// <summary>
/// Closes a pair of sliding doors the first time something enters; later entries do nothing. The
/// scene sets the two doors.
/// </summary>
public class TriggerDoorCloseOnce : BaseTrigger {

	public ENTITY door1;
	public ENTITY door2;

	private bool closed = false;

	public override void onEnter (Collider collider) {
		base.onEnter(collider);

		if (!closed) {
			GameUtils.slidingDoorsClosing(door1, door2);
			closed = true;
		}
	}
}

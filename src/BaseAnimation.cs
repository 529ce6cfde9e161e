using UnityEngine;

/// <summary>
/// While time changes, every enabled clip plays at Game.globalSpeed. All clips return to speed 1
/// once time is running again.
/// </summary>
public class BaseAnimation : MonoBehaviour {

	protected float targetSpeed;
	protected Animation anim;

	bool timeChangeStarted;

	/// <summary>
	/// Subclasses override init and loop, not Start and Update.
	/// </summary>
	void Start () {
		init();
	}

	void Update () {
		loop();
	}

	// OVERRIDE ME
	public virtual void init () {
		anim = gameObject.GetComponent<Animation>();
	}

	// OVERRIDE ME
	public virtual void loop () {
		// Only a playing Animation is rescaled. A clip started mid-change keeps its own speed
		// until the next frame.
		if (Game.changingTime && anim.isPlaying) { // time is changing -> perform speed animation
			if (!timeChangeStarted) { // was time changing in previous frame?
				timeChangeStarted = true;
			}
			foreach (AnimationState state in anim) {
				if (state.enabled) {
					state.speed = Game.globalSpeed;
				}
			}
		}
		else if (timeChangeStarted && Game.timeState == Game.TIME.RUNNING) {
			// Restores every clip, enabled or not, and only once per time change.
			timeChangeStarted = false;
			foreach (AnimationState state in anim) {
				state.speed = 1;
			}
		}
	}

}

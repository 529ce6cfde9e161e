using UnityEngine;

/// <summary>
/// Makes its AudioSource follow the time state. Pitch tracks Game.globalPitch, the sound pauses
/// while time is still, and play-on-awake sounds fade in.
/// </summary>
public class BaseSound : MonoBehaviour {

	AudioSource snd;
	bool toBeResumed;
	bool unpauseLater;
	bool timeChangeStarted;
	bool fadedIn;
	float initialVolume;

	void Awake () {
		init();
	}

	void Update () {
		loop();
	}

	// OVERRIDE ME
	public virtual void init () {
		// Called from Awake so that the volume is zeroed before the first frame plays.
		snd = GetComponent<AudioSource>();

		// Sounds that do not play on awake skip the fade and keep their set volume.
		if (!snd.playOnAwake) {
			fadedIn = true;
			return;
		}

		// Keeps the set volume as the fade-in target, then starts from silence.
		initialVolume = snd.volume;
		snd.volume = 0;
	}

	// OVERRIDE ME
	public virtual void loop () {

		// Fades in at rate 10 until the fade reports it has reached initialVolume.
		if (!fadedIn) {
			fadedIn = GameUtils.fadeSound(snd, FADING.IN, 10, initialVolume);
		}

		// Pauses every frame while sounds are paused and unpauses once when that ends. This flag
		// is separate from the time-still pause.
		if (Game.soundsPaused) {
			snd.Pause();
			unpauseLater = true;
		} else if (unpauseLater) {
			snd.UnPause();
			unpauseLater = false;
		}

		// Pitch is applied only to playing sounds. A paused one is unpaused here at the next time
		// change.
		if (Game.changingTime) { // time has changed from still to any other state -> flag it to resume
			if (!timeChangeStarted) {
				timeChangeStarted = true;
			}
			
			if (snd.isPlaying) {
				snd.pitch = Game.globalPitch;
			}
			
			// Resumes a sound that was paused while time was still.
			if (toBeResumed) { // time has resumed -> sound may be playing, but is paused -> unpause()
				snd.UnPause();
				toBeResumed = false;
			}
		} else if (Game.timeState == Game.TIME.STILL) { // time is currently still -> pause sound and flag that it needs to be resumed
			// Stopped sounds are left alone, so only playing ones get flagged for resume.
			if (snd.isPlaying) {
				snd.pitch = 0;
				snd.Pause();
				toBeResumed = true;
			}
		} else if (timeChangeStarted && Game.timeState == Game.TIME.RUNNING) { // time was changing in the last frame and was changed -> restore pitch
			// Restores normal pitch once per change, after time is running again.
			timeChangeStarted = false;
			snd.pitch = 1;
		}
	}

}

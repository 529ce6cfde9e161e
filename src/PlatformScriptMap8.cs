/*
 * Moves a platform back and forth between two animation clips, with starting, moving and stopping
 * sounds. After an awakeTime delay, each time a clip ends it waits pauseTime and then plays the
 * start sound. The looped moving sound follows once the start sound has had time to play, and the
 * other clip starts. When the clip time passes stopTime, the moving sound gives way to the
 * stopping sound.
 */
using UnityEngine;

public class PlatformScriptMap8 : BaseAnimation {

	private const string forwardAnimation = "moving_forward";
	private const string backwardAnimation = "moving_backward";

	public bool disable;
	public float awakeTime;
	public float pauseTime;
	public float stopTime;

	int forwardAnimationHash;
	int backwardAnimationHash;
	string currentAnimation;
	AnimationState currentClip;
	AudioSource startingSound;
	AudioSource movingSound;
	AudioSource stoppingSound;

	bool awoken;
	bool holdElapsed;
	bool stopping;
	float time;

	public override void init () {
		base.init();

		forwardAnimationHash = forwardAnimation.GetHashCode();
		backwardAnimationHash = backwardAnimation.GetHashCode();

		// Starting from backward means the first clip played is forward.
		currentAnimation = backwardAnimation;
		currentClip = GetComponent<Animation>()[currentAnimation];
		startingSound = transform.FindChild("platform_starting").GetComponent<AudioSource>();
		movingSound = transform.FindChild("platform_moving").GetComponent<AudioSource>();
		stoppingSound = transform.FindChild("platform_stopping").GetComponent<AudioSource>();
	}

	public override void loop () {
		base.loop();

		if (disable) {
			return;
		}
		if (Game.timeState == Game.TIME.STILL) {
			return;
		}

		if (!awoken) {
			// The time accumulator is shared by the awake and hold timers.
			awoken = GameUtils.timerDone(awakeTime, ref time);
			return;
		}

		if (!GetComponent<Animation>().isPlaying) {

			if (!holdElapsed) {
				holdElapsed = GameUtils.timerDone(pauseTime, ref time);
				return;
			}
			startingSound.Play();
			movingSound.loop = true;
			movingSound.PlayDelayed(startingSound.clip.length);

			// Compares string hashes to switch to the other clip.
			currentAnimation = currentAnimation.GetHashCode() == forwardAnimationHash ? backwardAnimation : forwardAnimation;
			currentClip = GetComponent<Animation>()[currentAnimation];
			GetComponent<Animation>().Play(currentAnimation);

			stopping = false;
			holdElapsed = false;
		}

		// The stopping flag makes this run once per clip.
		if (!stopping && currentClip.time > stopTime) { // playing sound; play() one time
			movingSound.Stop();
			stoppingSound.Play();
			stopping = true;
		}		
	}

}

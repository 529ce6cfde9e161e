/*
 * Runs a moving platform as a state machine each frame, and it advances only while the child
 * PlatformTriggerMap7 reports the player aboard. In IDLE it waits movingHold, then plays the
 * forward or backward clip, alternating direction. When the trigger reports an obstacle, the clip
 * freezes; COLLISION waits pauseTime, then plays the opposite clip from the mirrored time. If the
 * player steps off mid-move, the clip slows and fades into PAUSED, and the move resumes once the
 * player is back and movingHold has passed. Nothing advances while Game.timeState is STILL.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlatformScriptMap7 : MonoBehaviour {
	private const string forwardAnimation = "moving_forward";
	private const string backwardAnimation = "moving_backward";

	public bool debug;

	public float stopTime;
	public float pauseTime;
	public float movingHold;
	/// <summary>
	/// Divisor for the clip speed when a pause starts: speed 1 with stopFactor 2 gives 0.5 before
	/// the fade.
	/// </summary>
	public float stopFactor;

	public PLATFORM_STATE state;
	public PLATFORM_STATE prevState;

	private bool initialized;
	private AudioSource platformStartingSound;
	private AudioSource platformMovingSound;
	private AudioSource platformStoppingSound;
	private AudioSource platformPausedSound;

	private PlatformTriggerMap7 triggerScript;

	private bool timeChangeStarted;
	private bool pausePlatformFlag;
	private bool finishMoveFix;
	private bool collisionStateEnter;
	private float timer;
	private float timerMoveFix;
	private bool moveEntered;
	private bool soundStopped;
	private bool pausePlatformEntered;
	private string animOnResume;
	private float nextTime;
	private GameObject prevCollider;

	public AnimationState clip;

	// Use this for initialization
	void Start () {
		triggerScript = transform.GetComponentInChildren<PlatformTriggerMap7>();

		initialized = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (debug) {
			Debug.Log(triggerScript.playerOnPlatform + " " + state);
		}

		if (!initialized) {
			platformStartingSound = GameUtils.snd(SOUND.PLATFORM_STARTING);
			platformMovingSound = GameUtils.snd(SOUND.PLATFORM_MOVING);
			platformStoppingSound = GameUtils.snd(SOUND.PLATFORM_STOPPING);
			platformPausedSound = GameUtils.snd(SOUND.PLATFORM_PAUSED);

			initialized = true;
		}

		if (Game.timeState == Game.TIME.STILL) {
			return;
		}

		if (triggerScript.playerOnPlatform) {
			// Stepping back on during the slowdown cancels it.
			pausePlatformFlag = pausePlatformEntered = false;
			switch(state) {
				// On entry the obstacle is remembered, so collidesWithPlatform can ignore it on
				// the way back. After pauseTime the direction flips, and because prevState becomes
				// COLLISION, movePlatform starts the new clip at nextTime.
				case PLATFORM_STATE.COLLISION:
					if (!collisionStateEnter) {
						prevCollider = Map7.currentCollider;
						platformMovingSound.Stop();
						platformPausedSound.Play();
						platformStoppingSound.Play();
						collisionStateEnter = true;
					}

					if (waitTimeElapsed(pauseTime)) {
						if (prevState == PLATFORM_STATE.MOVING_FORWARD) {
							changeState(PLATFORM_STATE.MOVING_BACKWARD);
						} else if (prevState == PLATFORM_STATE.MOVING_BACKWARD) {
							changeState(PLATFORM_STATE.MOVING_FORWARD);
						}
						collisionStateEnter = false;
					}

					break;

				case PLATFORM_STATE.IDLE:
					if (waitTimeElapsed(movingHold)) {
						if (prevState == PLATFORM_STATE.MOVING_FORWARD) {
							changeState(PLATFORM_STATE.MOVING_BACKWARD);
						} else if (prevState == PLATFORM_STATE.MOVING_BACKWARD) {
							changeState(PLATFORM_STATE.MOVING_FORWARD);
						} else if (prevState == PLATFORM_STATE.IDLE) {
							changeState(PLATFORM_STATE.MOVING_FORWARD);
						}		
					}
					break;
				case PLATFORM_STATE.MOVING_FORWARD:
					if (movePlatform(forwardAnimation)) {
						changeState(PLATFORM_STATE.IDLE);
					}

					// collidesWithPlatform needs the clip to be playing, so this cannot fire in
					// the same frame that movePlatform reports the clip finished.
					if (checkCollision(forwardAnimation)) {
						changeState(PLATFORM_STATE.COLLISION);
					}
					break;
				case PLATFORM_STATE.MOVING_BACKWARD:
					if (movePlatform(backwardAnimation)) {
						changeState(PLATFORM_STATE.IDLE);
					}

					if (checkCollision(backwardAnimation)) {
						changeState(PLATFORM_STATE.COLLISION);
					}

					break;
				case PLATFORM_STATE.PAUSED:
					if (waitTimeElapsed(movingHold)) {
						// Restores the speed that pausePlatform divided by stopFactor, then
						// resumes the direction that was held when the pause began.
						clip.speed = Game.globalSpeed;
						if (prevState == PLATFORM_STATE.COLLISION) {
							changeState(PLATFORM_STATE.MOVING_BACKWARD);
						} else {
							changeState(prevState);
						}
					}
					break;
			}
		} else {
			// Resetting the shared timer makes every wait start over once the player returns.
			timer = 0f;

			// Only leaving mid-move starts the slowdown; an idle, paused or colliding platform
			// just waits.
			if (state == PLATFORM_STATE.MOVING_FORWARD || state == PLATFORM_STATE.MOVING_BACKWARD) {
				pausePlatformFlag = true;
			}
		}	

		// The slowdown runs only while the player is off, and a collision during it still switches
		// to COLLISION.
		if (pausePlatformFlag) {
			if (pausePlatform()) {
				pausePlatformFlag = false;

				changeState(PLATFORM_STATE.PAUSED);
			} 

			if (checkCollision(GameUtils.getCurrentClipName(GetComponent<Animation>()))) {
				changeState(PLATFORM_STATE.COLLISION);
			}	
		}

		// finishMoveFix only clears itself after stopTime; nothing else reads it.
		if (finishMoveFix && GameUtils.timerDone(stopTime, ref timerMoveFix)) {
			finishMoveFix = false;
		}
	}

	/// <summary>
	/// Returns true once the clip stops playing. The first call of each move sets the speed, starts
	/// the clip and queues the looped moving sound to follow the starting sound. The flags reset on
	/// finish make the next move repeat that setup.
	/// </summary>
	private bool movePlatform(string animationName) {
		AnimationState clip = GetComponent<Animation>()[animationName];
		if (!moveEntered) {
			GetComponent<Animation>()[animationName].speed = Game.globalSpeed;
			GetComponent<Animation>().Play(animationName);
			if (prevState == PLATFORM_STATE.COLLISION) {
				GetComponent<Animation>()[animationName].time = nextTime;
			}
			platformStartingSound.Play();
			platformMovingSound.loop = true;
			platformMovingSound.PlayDelayed(platformStartingSound.clip.length);
			moveEntered = true;
		}

		// While time is changing, every enabled clip follows Game.globalSpeed each frame; once
		// time runs again, all clips go back to speed 1.
		if (Game.changingTime) {
			if (!timeChangeStarted) {
				timeChangeStarted = true;
			}

			IEnumerator enumerator = GetComponent<Animation>().GetEnumerator();
			
			while (enumerator.MoveNext()) {
				
				AnimationState aState = (AnimationState)enumerator.Current;

				if (!aState.enabled) {
					continue;
				}
				
				aState.speed = Game.globalSpeed;
			}
		} else {
			if (timeChangeStarted && Game.timeState == Game.TIME.RUNNING) {
				timeChangeStarted = false;
				
				IEnumerator enumerator = GetComponent<Animation>().GetEnumerator();
				
				while (enumerator.MoveNext()) {
					
					AnimationState aState = (AnimationState)enumerator.Current;
					
					aState.speed = 1.0f;
				}

			}
		}

		// In the clip's last second the moving sound gives way to the stopping sound, and this
		// happens once per move.
		if (!soundStopped && (clip.time > clip.length - 1f)) {
			platformMovingSound.Stop();
			platformStoppingSound.Play();
			finishMoveFix = true;
			soundStopped = true;
		}

		if (!GetComponent<Animation>().isPlaying) {
			soundStopped = false;
			moveEntered = false;

			return true;
		}

		return false;
	}

	private bool pausePlatform() {

		if (!pausePlatformEntered) {

			moveEntered = false;

			animOnResume = GameUtils.getCurrentClipName(GetComponent<Animation>());

			clip = GetComponent<Animation>()[animOnResume];
			clip.speed = clip.speed / stopFactor;

			platformMovingSound.Stop();

			if (!platformStoppingSound.isPlaying) {
				platformStoppingSound.Play();
			}

			pausePlatformEntered = true;
		}

		// Returns true when GameUtils.fadeOutAnimation has finished fading the clip over
		// pauseTime, and clears the entry flag for the next pause.
		if (GameUtils.fadeOutAnimation(clip, pauseTime)) {
			pausePlatformEntered = false;
			
			return true;
		}

		return false;
	}

	private bool waitTimeElapsed(float waitTime) {
		if (triggerScript.playerOnPlatform && GameUtils.timerDone(waitTime, ref timer)) {
			return true;
		}

		return false;
	}

	private void changeState(PLATFORM_STATE state) {
		prevState = this.state;
		this.state = state;
	}

	/// <summary>
	/// Maps a time in one clip to the mirrored time in the other: a collision 3.5 into the forward
	/// clip starts the backward clip at 6.5. This lines up for ten-second clips that mirror each
	/// other.
	/// </summary>
	private float getReverseAnimationTime(string currentAnimation) {
		return 10f - GetComponent<Animation>()[currentAnimation].time;
	}

	private bool collidesWithPlatform(string animationName) {

		if (GetComponent<Animation>().isPlaying && triggerScript.stopped) {
			// Right after a collision, touching the same obstacle is ignored, so the reversing
			// platform can move away from it.
			if (prevState == PLATFORM_STATE.COLLISION && Map7.currentCollider == prevCollider) {
				return false;
			} else {
				return true;
			}	
		}

		return false;
	}

	private bool checkCollision(string animationName) {
		if (collidesWithPlatform(animationName)) {
			soundStopped = false;
			moveEntered = false;

			// nextTime is read before the speed is zeroed, and zeroing the speed freezes the clip
			// where it hit.
			nextTime = getReverseAnimationTime(animationName); 

			GetComponent<Animation>()[animationName].speed = 0f;

			return true;
		}

		return false;
	}

}

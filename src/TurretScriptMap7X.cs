/*
 * Turret variant of BaseTurretScript whose search sweep alternates firstAnimation and
 * secondAnimation, waiting pauseTime between sweeps.
 */
using UnityEngine;

public class TurretScriptMap7X : BaseTurretScript {
	public float pauseTime;

	protected override void searching() {
		if (searchingEnter) {
			currentAnimation = firstAnimation;
			tracer.enableEmission = false;
			lineRenderer.enabled = true;
			searchingEnter = false;
			searchingRunning = true;
		}

		if (searchingExit) {
			searchingEnter = true;
			searchingRunning = false;
			searchingExit = false;
			// Clearing animationFlag keeps the alternation in step: the entry block starts with
			// firstAnimation, and with the flag false the next pick is secondAnimation instead of
			// firstAnimation twice in a row.
			animationFlag = false;
			return;
		}

		if (searchingRunning) {
			if (!GetComponent<Animation>().isPlaying && GameUtils.timerDone(pauseTime, ref idleTime)) {
				GetComponent<Animation>().Play(currentAnimation);
				sndMoving.Play();
				animationFlag = !animationFlag;
				currentAnimation = animationFlag ? secondAnimation : firstAnimation;
				idleTime = 0f;
			} 
		}
	}

}

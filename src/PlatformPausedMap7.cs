/*
 * Starts the platform paused partway along its forward clip: it plays the clip, hands it to
 * PlatformScriptMap7 as paused after moving forward, then freezes it at stopTime with speed zero.
 */
using UnityEngine;

public class PlatformPausedMap7 : MonoBehaviour
{
	private const string forwardAnimation = "moving_forward";
	public float stopTime;
	private Animation anim;

	private void Start()
	{
		anim = GetComponent<Animation>();
		anim[forwardAnimation].speed = 1f;
		anim.Play(forwardAnimation);
		gameObject.GetComponent<PlatformScriptMap7>().state = PLATFORM_STATE.PAUSED;
		gameObject.GetComponent<PlatformScriptMap7>().prevState = PLATFORM_STATE.MOVING_FORWARD;
		gameObject.GetComponent<PlatformScriptMap7>().clip = anim[forwardAnimation];
		anim[forwardAnimation].speed = 0f;
		anim[forwardAnimation].time = stopTime;
	}
}

/*
 * Keeps Config.platformMoves true while a collider is inside and false after it leaves, and fades
 * the intro ambience along with it. Each entry clears both fade flags and restarts the cached
 * music, looping, from volume 0. update then fades it in while the collider is inside and out
 * after it exits, each fade continuing until GameUtils sets its flag.
 */
using UnityEngine;

public class Trigger777642859 : BaseTrigger
{
	private bool enteredFlag;
	private bool exited;
	
	private bool fadeIn;
	private bool fadeOut;
	
	private AudioSource music;

	
	public override void onEnter(Collider other)
	{
		Config.platformMoves = true;

		enteredFlag = true;
		exited = false;
		
		fadeIn = false;
		fadeOut = false;
		
		if (music == null) {
            music = Map.get(SOUND.MAP1_AMB_INTRO).GetComponent<AudioSource>();
		}
		
		music.volume = 0;
		music.loop = true;
		music.Play();
	}
	
	public override void onStay(Collider other)
	{
		base.onStay(other);

		Config.platformMoves = true;
	}
	
	public override void onExit(Collider other)
	{
		enteredFlag = false;
		exited = true;
		
		Config.platformMoves = false;
	}
	
	public override void update()
	{
		// Checking if we must fade in or fade out the music
		if (enteredFlag && !fadeIn) {
			GameUtils.fadeInSound(music, GameUtils.soundDelta, ref fadeIn);
		}
		
		if (exited && !fadeOut) {
			GameUtils.fadeOutSound(music, GameUtils.soundDelta, ref fadeOut);
		}
	}

	public override bool queryTransitionState()
	{
		return true;
	}
}

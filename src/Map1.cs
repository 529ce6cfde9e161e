/*
 * Sets up the first map on load, and after a reload brings its ambience and turrets back in.
 * Trigger scripts set the static reloadTrigger flags; once Game.playerFinished is true, Update
 * copies the active one into reload1 or reload2. Being static, these keep their values into the
 * next Start. There, a set reload flag moves the player to the matching reload location, starts
 * two ambient sounds silent and enables turret 1; otherwise all three turrets start disabled.
 * Update then fades both sounds in and enables turrets 2 and 3 as their fades finish.
 */
using UnityEngine;


public class Map1 : MonoBehaviour
{
	public static bool crouchTutorialFired;
	public static bool reload1;
	public static bool reload2;
	public static bool reloadTrigger1;
    public static bool reloadTrigger2;
	

	private GameObject player;
	private GameObject reloadLocation1;
	private GameObject reloadLocation2;


	private bool finished;
	
	private bool fadeInAmbient;
	private bool fadeInVents;

	
	void Start()
	{
		// Shortfix for the initialization problem
		crouchTutorialFired = false;

		reloadTrigger1 = false;
		reloadTrigger2 = false;

		player = GameObject.FindGameObjectWithTag("Player");
		reloadLocation1 = GameObject.Find("reloadLocation1");
		reloadLocation2 = GameObject.Find("reloadLocation2");

		if (reload1 || reload2) {
			Map.get(ENTITY.TURRET_1).GetComponent<Config>().turretDisabledFlag = false;
			
			Map.get(SOUND.VENTS).GetComponent<AudioSource>().loop = true;
			Map.get(SOUND.VENTS).GetComponent<AudioSource>().volume = 0.0f;
			Map.get(SOUND.VENTS).GetComponent<AudioSource>().Play();
			
			Map.get(SOUND.MAP1_AMB_BIG_ROOM).GetComponent<AudioSource>().loop = true;
			Map.get(SOUND.MAP1_AMB_BIG_ROOM).GetComponent<AudioSource>().volume = 0.0f;
			Map.get(SOUND.MAP1_AMB_BIG_ROOM).GetComponent<AudioSource>().Play();
			
			GameUtils.animate(ENTITY.LIFT_1, "stays_up");
		} else {
			Map.get(ENTITY.TURRET_1).GetComponent<Config>().turretDisabledFlag = true;
			Map.get(ENTITY.TURRET_2).GetComponent<Config>().turretDisabledFlag = true;
			Map.get(ENTITY.TURRET_3).GetComponent<Config>().turretDisabledFlag = true;
		}

		if (reload1) {
			player.transform.position = reloadLocation1.transform.position;
            player.transform.rotation = reloadLocation1.transform.rotation;
		}

		// This runs after reload1, so reload2's location wins if both flags are set.
		if (reload2) {
			player.transform.position = reloadLocation2.transform.position;
            player.transform.rotation = reloadLocation2.transform.rotation;
		}
	}
	
    void Update()
	{
        if (Game.playerFinished) {
            // reloadTrigger1 is checked first, so it wins if both are set; if neither is set, the
            // reload flags keep their old values.
            if (reloadTrigger1) {
                reload1 = true;
                reload2 = false;
            } else if (reloadTrigger2) {
                reload1 = false;
                reload2 = true;
            }
        }

		if (!finished) {
			if (reload1 || reload2) {
				// fadeInAmbient latches true, so the fade call stops once it reports done.
				if (!fadeInAmbient) {
					fadeInAmbient = GameUtils.fadeSoundEx(GameUtils.snd(SOUND.MAP1_AMB_BIG_ROOM), FADING.IN, 4.0f);
				}
				if (fadeInAmbient) {
					Map.get(ENTITY.TURRET_2).GetComponent<Config>().turretDisabledFlag = false;
				}

				if (!fadeInVents) {
					fadeInVents = GameUtils.fadeSoundEx(GameUtils.snd(SOUND.VENTS), FADING.IN, 2.0f);
				} else {
					Map.get(ENTITY.TURRET_3).GetComponent<Config>().turretDisabledFlag = false;
				}

				// finished ends all fade and turret work for this instance.
				if (fadeInAmbient && fadeInVents) {
					finished = true;
				}
			}
		}
	}


}

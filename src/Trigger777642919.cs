/*
 * Runs the lift 1 ride. While time is not shifting, the first stay frame enables turret 1, closes
 * both doors by playing their opening clip at speed -1 and plays the closing sound. Every such
 * frame reparents the collider to the lift so it rides along. Update then starts the lift
 * coroutine and the vents and big-room ambience at zero volume, fading both in until each reports
 * done. Exiting enables turret 3.
 */
using UnityEngine;
using System.Collections;

public class Trigger777642919 : MonoBehaviour {

    private bool fired = false;
    private AudioSource music;
    private bool liftStarted = false;
    private bool fadeInAmbient = false;
    private bool fadeInVents = false;
    private bool finished = false;

    void OnTriggerStay(Collider other)
    {

        // dont enter if shift is happening
        if (Game.changingTime || Game.timeState == Game.TIME.STILL)
            return;


        if (!fired)
        {
            
            Map.get(ENTITY.TURRET_1).GetComponent<Config>().turretDisabledFlag = false;

            Map.get(ENTITY.LIFT_1_DOOR_L).GetComponent<Animation>()["openning"].speed = -1f;
            Map.get(ENTITY.LIFT_1_DOOR_R).GetComponent<Animation>()["openning"].speed = -1f;

            Map.get(ENTITY.LIFT_1_DOOR_L).GetComponent<Animation>().Play("openning");
            Map.get(ENTITY.LIFT_1_DOOR_R).GetComponent<Animation>().Play("openning");

            Map.get(SOUND.LIFT_DOOR_CLOSING).GetComponent<AudioSource>().Play();

            fired = true;
        }
            
		other.transform.parent = Map.get(ENTITY.LIFT_1).transform;

    }

    void OnTriggerExit(Collider other)
    {
        Map.get(ENTITY.TURRET_3).GetComponent<Config>().turretDisabledFlag = false;
    }

    void Update()
    {

		// Nothing advances while Map1 is reloading or a time shift is under way, so the lift start
		// waits.
		if (Map1.reload1 == true || Map1.reload2 == true) {return;}

        // dont enter if shift is happening
        if (Game.changingTime || Game.timeState == Game.TIME.STILL)
            return;

        if (!finished)
        {

            if (fired && !liftStarted)
            {
                
                StartCoroutine(playLiftAnimation());
                liftStarted = true;

                Map.get(SOUND.VENTS).GetComponent<AudioSource>().loop = true;
                Map.get(SOUND.VENTS).GetComponent<AudioSource>().volume = 0f;
                Map.get(SOUND.VENTS).GetComponent<AudioSource>().Play();

                if (music == null)
                {
                    music = Map.get(SOUND.MAP1_AMB_BIG_ROOM).GetComponent<AudioSource>();
                }
                music.volume = 0f;
                music.loop = true;
                music.Play();
            }

            if (liftStarted)
            {
                if (!fadeInAmbient)
                {
                    // The two fades run side by side with different durations, and finished is set
                    // only once both have returned true.
                    fadeInAmbient = GameUtils.fadeSoundEx(GameUtils.snd(SOUND.MAP1_AMB_BIG_ROOM), FADING.IN, 5);
                }

                if (!fadeInVents)
                {
                    fadeInVents = GameUtils.fadeSoundEx(GameUtils.snd(SOUND.VENTS), FADING.IN, 10);
                }

                if (fadeInAmbient && fadeInVents)
                {
                    finished = true;
                }
            }


        }

    }

    IEnumerator playLiftAnimation()
    {
        // The lift starts two seconds after launch, and this wait keeps running even while Update
        // skips frames for a time shift.
        yield return new WaitForSeconds(2);

		GameUtils.stop (SOUND.DS_DOOR_OPENNING);
        Map.get(ENTITY.TURRET_2).GetComponent<Config>().turretDisabledFlag = false;

        Map.get(ENTITY.LIFT_1).GetComponent<Animation>().Play("lifting_up");
        // stays_up is queued so it plays as soon as lifting_up ends.
        Map.get(ENTITY.LIFT_1).GetComponent<Animation>().PlayQueued("stays_up");

        Map.get(SOUND.LIFT_STARTING).GetComponent<AudioSource>().Play();
        Map.get(SOUND.LIFT_MOVING).GetComponent<AudioSource>().loop = true;
        Map.get(SOUND.LIFT_MOVING).GetComponent<AudioSource>().PlayDelayed(1f);

    }

}

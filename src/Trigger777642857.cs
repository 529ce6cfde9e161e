/*
 * When a collider enters, runs lift 2's door clips in reverse with the door-closing sound and
 * parents the entering object to the lift so it rides along. Two seconds later the coroutine plays
 * lifting_up followed by stays_up. It also starts the lift sounds, with the looping moving sound
 * delayed one second, and deactivates all three turrets.
 */
using UnityEngine;
using System.Collections;

public class Trigger777642857 : BaseTrigger
{
	public override void onEnter(Collider collider)
	{
		base.onEnter(collider);

        // A speed of -1 makes the openning clip run backwards on both doors.
        Map.get(ENTITY.LIFT_2_DOOR_L).GetComponent<Animation>()["openning"].speed = -1;
        Map.get(ENTITY.LIFT_2_DOOR_R).GetComponent<Animation>()["openning"].speed = -1;

        Map.get(ENTITY.LIFT_2_DOOR_L).GetComponent<Animation>().Play("openning");
        Map.get(ENTITY.LIFT_2_DOOR_R).GetComponent<Animation>().Play("openning");

        Map.get(SOUND.LIFT_DOOR_CLOSING).GetComponent<AudioSource>().Play();

        collider.transform.parent = Map.get(ENTITY.LIFT_2).transform;

		StartCoroutine(playLiftAnimation());
	}


	private IEnumerator playLiftAnimation()
	{
		yield return new WaitForSeconds(2f);

		Map.get(ENTITY.LIFT_2).GetComponent<Animation>().Play("lifting_up");
		Map.get(ENTITY.LIFT_2).GetComponent<Animation>().PlayQueued("stays_up");

		Map.get(SOUND.LIFT_STARTING).GetComponent<AudioSource>().Play();
		Map.get(SOUND.LIFT_MOVING).GetComponent<AudioSource>().loop = true;
		Map.get(SOUND.LIFT_MOVING).GetComponent<AudioSource>().PlayDelayed(1f);

        Map.get(ENTITY.TURRET_1).SetActive(false);
        Map.get(ENTITY.TURRET_2).SetActive(false);
        Map.get(ENTITY.TURRET_3).SetActive(false);
	}

	public override bool queryTransitionState()
	{
		return true;
	}
}

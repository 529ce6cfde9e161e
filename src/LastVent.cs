/*
 * Moves the object named vent_collider 100 units up while game time is STILL, and back to the
 * position recorded in init in every other time state, each loop call.
 */
using UnityEngine;

public class LastVent : BaseAnimation
{
	private Vector3 originalPosition;
	private Vector3 targetPosition;

	private GameObject ventCollider;


    override public void init()
	{
        base.init();

		ventCollider = GameObject.Find("vent_collider");
		originalPosition = ventCollider.transform.position;
		targetPosition = new Vector3(ventCollider.transform.position.x, ventCollider.transform.position.y + 100, 
		                             ventCollider.transform.position.z);
	}


	override public void loop()
	{
        base.loop();

		if (Game.timeState == Game.TIME.STILL) {
			ventCollider.transform.position = targetPosition;
		} else {
			ventCollider.transform.position = originalPosition;
		}
	}
}

/*
 * Toggles two pairs of doors each time the tumbler finishes a switch. tumblerOn arms fired and
 * sets the tumbler to SWITCHING_ON. When the tumbler script reports SWITCHING_OFF, Update disarms
 * fired and calls playDoorAnimation once. Only DOOR_L_0's DoorActivator state is tracked. If it is
 * OPENED, the left pair closes, the right pair opens and the state becomes CLOSED; otherwise the
 * reverse happens, so in each call the two pairs move opposite ways.
 */
using UnityEngine;

public class Map4 : MonoBehaviour
{
   private static bool fired;
   private static TriggerTumbler tumblerTriggerScript;

   public GameObject tumblerTrigger;

	void Start()
	{
      fired = false;
      tumblerTriggerScript = tumblerTrigger.GetComponent<TriggerTumbler>();
	}

	void Update()
	{
      if (Game.timeState == Game.TIME.STILL)
         return;

      if (fired && tumblerTriggerScript.tumblerState == TUMBLER_STATE.SWITCHING_OFF)
      {
         fired = false;

         playDoorAnimation();
      }
	}

   private void playDoorAnimation()
   {
      string animationNameL = null;
      string animationNameR = null;

      if (Map.get(ENTITY.DOOR_L_0).GetComponent<DoorActivator>().doorState == DOOR_STATE.OPENED)
      {
         animationNameL = "closing";
         animationNameR = "openning";

         Map.get(ENTITY.DOOR_L_0).GetComponent<DoorActivator>().doorState = DOOR_STATE.CLOSED;
      }
      else
      {
         animationNameL = "openning";
         animationNameR = "closing";

         Map.get(ENTITY.DOOR_L_0).GetComponent<DoorActivator>().doorState = DOOR_STATE.OPENED;
      }

      GameUtils.animate(ENTITY.DOOR_L_0, animationNameL);
      GameUtils.animate(ENTITY.DOOR_L_1, animationNameL);

      GameUtils.animate(ENTITY.DOOR_R_0, animationNameR);
      GameUtils.animate(ENTITY.DOOR_R_1, animationNameR);

      GameUtils.play(SOUND.DOORS_L);
      GameUtils.play(SOUND.DOORS_R);
   }

   public static void tumblerOn()
   {
      fired = true;

      tumblerTriggerScript.tumblerState = TUMBLER_STATE.SWITCHING_ON;
   }
}

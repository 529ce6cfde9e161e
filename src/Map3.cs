/*
 * When the static reload flag is set, Start moves the player to reloadLocation. Update sets reload
 * once Game.playerFinished holds, even while time is still, and nothing shown clears it, so a
 * later Start moves the player there. tumblerOn marks the tumbler SWITCHING_ON and arms
 * rotateTower. Once GameUtils.timerDone(1) returns true, Update copies the tower's yaw onto the
 * placeholder, plays the rotating clip and sound, and disarms the flag.
 */
using UnityEngine;

public class Map3 : MonoBehaviour
{

   public GameObject tumblerTrigger;
   public static bool reload;

   private static bool rotateTower;
   private static TriggerTumbler tumblerTriggerScript;

   private GameObject player;
   private GameObject reloadLocation;

   private float time;

	void Start()
	{
      // Static, so a switch pressed before a reload is cleared here.
      rotateTower = false;
      tumblerTriggerScript = tumblerTrigger.GetComponent<TriggerTumbler>();

      player         = GameObject.FindGameObjectWithTag("Player");
      reloadLocation = GameObject.Find("reloadLocation");

      if (reload)
      {
         player.transform.position = reloadLocation.transform.position;
         player.transform.rotation = reloadLocation.transform.rotation;
      }
	}

   void Update()
   {
      if (Game.playerFinished)
         reload = true;

      if (Game.timeState == Game.TIME.STILL)
         return;

      if (Map3.rotateTower && GameUtils.timerDone(1, ref time))
      {
         Map.get(ENTITY.PLACEHOLDER).transform.eulerAngles =
            new Vector3(0, Map.get(ENTITY.TOWER).transform.eulerAngles.y, 0);

         Map.get(ENTITY.TOWER).GetComponent<Animation>().Play("rotating");
         GameUtils.play(SOUND.TOWER_ROTATING);

         rotateTower = false;
      }

   }

   public static void tumblerOn()
   {
      tumblerTriggerScript.tumblerState = TUMBLER_STATE.SWITCHING_ON;
      rotateTower = true;
   }
}

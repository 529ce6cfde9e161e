/*
 * Drives a level's intro cues and a tumbler-triggered platform ride past four gates. Update plays
 * a door-closing sound and then a toast, once each. It then waits for tumblerOn to arm a check.
 * When the TriggerTumbler reports SWITCHING_OFF, the platform runs forward and then backward. On
 * each trip playGatesAnimation fires the gates in order, using the closing clip on the return.
 * Start must run before tumblerOn, which uses the static script that Start caches.
 */
using UnityEngine;

public class Map2 : MonoBehaviour
{
   /// <summary>
   /// Gate windows start at 0, 1, 1.333 and 1.667 seconds. The bounds are strict, so a value
   /// exactly on one fires nothing that frame.
   /// </summary>
   private const float GATE_TIME_1 = 0;
   private const float GATE_TIME_2 = 1;
   private const float GATE_TIME_3 = 1 + 1.0f / 3.0f;
   private const float GATE_TIME_4 = 1 + 2.0f / 3.0f;

   public GameObject tumblerTrigger;

   private static bool checkTumblerState;
   private static bool checkPlatformState;
   private static bool playedStopSound;

   private static TriggerTumbler tumblerTriggerScript;

   private bool playedGate1   = false;
   private bool playedGate2   = false;
   private bool playedGate3   = false;
   private bool doorClosed    = false;
   private bool toastDisplayed = false;

   private float  time;

   private string animationName;

   private static float elapsedTime;

   private bool movingFwd = true;
   private bool firedGates = false;

   private bool playedGatesAlarm = false;

   private float timePause = 0;

	void Start()
	{
      tumblerTriggerScript = tumblerTrigger.GetComponent<TriggerTumbler>();

      elapsedTime      = 0;
      checkTumblerState = false;
      checkPlatformState = false;
      playedStopSound  = false;
	}

	void Update()
	{
      if (Game.timeState == Game.TIME.STILL)
         return;

      // Both intro checks share the time field, and the toast check also waits for doorClosed.
      if (!doorClosed && GameUtils.timerDone(1, ref time))
      {
         GameUtils.play(SOUND.SLIDING_DOOR_CLOSING);

         doorClosed = true;
      }

      if (!toastDisplayed && doorClosed && GameUtils.timerDone(4, ref time))
      {
         GameUtils.toast(GUI.TOAST_FIND_THE_EXIT, 4, TOUCH_EVENT.NONE, true);

         toastDisplayed = true;
      }

      if (checkTumblerState && tumblerTriggerScript.tumblerState == TUMBLER_STATE.SWITCHING_OFF)
      {
         GameUtils.applyAnimationSpeed(1f, Map.get(ENTITY.PLATFORM_MAIN));
         Map.get(ENTITY.PLATFORM_MAIN).GetComponent<Animation>().Play("forward");

         GameUtils.play(SOUND.PLATFORM_1_STARTING);
         Map.get(SOUND.PLATFORM_1_MOVING).GetComponent<AudioSource>().loop = true;
         // The loop is delayed by the starting clip's length, so it follows that clip directly.
         Map.get(SOUND.PLATFORM_1_MOVING).GetComponent<AudioSource>().PlayDelayed(
            Map.get(SOUND.PLATFORM_1_STARTING).GetComponent<AudioSource>().clip.length
         );

         Map.get(ENTITY.TUMBLER).GetComponent<Animation>().Play("backward");

         checkTumblerState = false;
         checkPlatformState = true;
      }


      if (checkPlatformState)
      {
         if (Map.get(ENTITY.PLATFORM_MAIN).GetComponent<Animation>().isPlaying)
         {
            // animationName starts null, so the first outward trip uses the opening clip.
            if (animationName == null)
               animationName = "openning";
            
            if (movingFwd)
            {
               playGatesAnimation(animationName);
            }
            else
            {
                // On the return trip, the gates and the stopping sound wait until the backward
                // clip passes 5 seconds.
                if (Map.get(ENTITY.PLATFORM_MAIN).GetComponent<Animation>()["backward"].time  > 5f)
                {
                    playGatesAnimation(animationName);

                    if (!playedStopSound)
                    {
                        Map.get(SOUND.PLATFORM_1_MOVING).GetComponent<AudioSource>().Stop();
                        Map.get(SOUND.PLATFORM_1_STOPPING).GetComponent<AudioSource>().Play();
                        playedStopSound = true;
                    }
                }
            }         
         }
         else
         {
            // The platform has stopped. After the forward run, start the backward run with closing
            // gates; after the backward run, end the phase until the next tumblerOn.
            movingFwd = !movingFwd;

            if (!movingFwd)
            {
                firedGates = false;
                animationName = "closing";

                Map.get(ENTITY.PLATFORM_MAIN).GetComponent<Animation>().Play("backward");                
            }
            else
            {
                firedGates = false;
                checkPlatformState = false;
                animationName = "openning";
            }         
         }
      }
	}

   public static void tumblerOn()
   {
      tumblerTriggerScript.tumblerState = TUMBLER_STATE.SWITCHING_ON;

      elapsedTime = 0;
      checkTumblerState = true;

      playedStopSound = false;
   }

   /// <summary>
   /// Does nothing once firedGates is set. The direction flip clears it, so the gates run once per
   /// trip.
   /// </summary>
   private void playGatesAnimation(string animationNameParam)
   {
      if (!this.firedGates)
      {
         // Waits for 2 seconds of summed frame time and plays the alarm once before the gate
         // windows advance.
         if (timePause < 2)
         {
            timePause += Time.deltaTime;
            return;
         }

         if (!this.playedGatesAlarm)
         {
            Map.get(SOUND.MAP2_GATES).GetComponent<AudioSource>().Play();
            this.playedGatesAlarm = true;
         }
         

         if (timePause < 2)
         {
            timePause += Time.deltaTime;
            return;
         }

         // At 60 fps (deltaTime about 0.0167), gate 1 plays on the second call and gate 2 about a
         // second later. Gates 3 and 4 follow a third of a second apart.
         if      (elapsedTime > GATE_TIME_1 && elapsedTime < GATE_TIME_2)
         {
            if (!this.playedGate1)
            { 
               Map.get(ENTITY.GATE1).GetComponent<Animation>().Play(animationNameParam);
               this.playedGate1 = true;
            }
         }
         else if (elapsedTime > GATE_TIME_2 && elapsedTime < GATE_TIME_3)
         {
            if (!this.playedGate2)
            {
               Map.get(ENTITY.GATE2).GetComponent<Animation>().Play(animationNameParam);
               this.playedGate2 = true;
            }
         }
         else if (elapsedTime > GATE_TIME_3 && elapsedTime < GATE_TIME_4)
         {
            if (!this.playedGate3)
            {
               Map.get(ENTITY.GATE3).GetComponent<Animation>().Play(animationNameParam);
               this.playedGate3 = true;
            }
         }
         else if (elapsedTime > GATE_TIME_4)
         {
            Map.get(ENTITY.GATE4).GetComponent<Animation>().Play(animationNameParam);

            this.playedGate1 = false;
            this.playedGate2 = false;
            this.playedGate3 = false;
            this.playedGatesAlarm = false;
            timePause = 0;
         }

         // Past the last window, elapsedTime rewinds and the sequence is marked done; otherwise it
         // advances by frame time.
         if (elapsedTime > GATE_TIME_4)
         {
            elapsedTime = 0;
            this.firedGates = true;
         }
         else
         {
            elapsedTime += Time.deltaTime;
         }

      }
   }
}

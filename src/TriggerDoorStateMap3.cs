/*
 * Opens a pair of sliding doors when any collider enters this trigger and closes them when it
 * leaves. Trigger events only record the latest requested state. Update applies that state after a
 * waitTime delay that follows each entry, and only once both door animations have stopped, so
 * rapid enters and exits collapse into the last one. Config.doorOpened[triggerID] records whether
 * the pair is open, so triggerID must index that array.
 */
using UnityEngine;

public class TriggerDoorStateMap3 : MonoBehaviour
{

   public int triggerID;
   public float waitTime;
   public GameObject door1;
   public GameObject door2;

   enum STATE
   {
      NONE,
      ENTERED,
      EXITED
   }

   private STATE nextState;
   private STATE thisState;

   private bool checkTransition;
   private bool waitBeforeOpen;

   private float  time;

   private bool transitionFinished = true;

   void Start()
   {
      door1.GetComponent<Animation>().playAutomatically = false;
      door2.GetComponent<Animation>().playAutomatically = false;

      door1.GetComponent<Animation>().Stop();
      door2.GetComponent<Animation>().Stop();
   }

   void OnTriggerEnter(Collider other)
   {

      nextState = STATE.ENTERED;

      // Every entry re-arms the wait, which also holds back any pending close.
      waitBeforeOpen = true;

   }

   void OnTriggerExit(Collider other)
   {
      nextState = STATE.EXITED;
   }

   void Update()
   {
      if (Game.timeState == Game.TIME.STILL)
         return;


      if (waitBeforeOpen)
      {
         if (GameUtils.timerDone(waitTime, ref time))
         {
            waitBeforeOpen = false;
         }
         else
         {
            return;
         }
      }

      // nextState and thisState both start as NONE, so nothing happens before the first entry.
      if (transitionFinished && nextState != thisState)
      {
         thisState       = nextState;
         checkTransition = true;

         switch (thisState)
         {
            case STATE.ENTERED:   openDoor();   break;
            case STATE.EXITED:   closeDoor(); break;
         }
      }

      if (checkTransition)
      {
         transitionFinished = checkStateFinished();

         if (transitionFinished)
            checkTransition = false;
      }
   }

   private void closeDoor()
   {      
      // When the flag already shows closed, no clip starts, and the transition counts as finished
      // once both doors are idle.
      if (Config.doorOpened[triggerID])
      {
         GameUtils.slidingDoorsClosing(
            door1,
            door2
         );

         Config.doorOpened[triggerID] = false;
      }
   }

   private void openDoor()
   {      
      if (!Config.doorOpened[triggerID])
      {
         GameUtils.slidingDoorsOpenning(
            door1,
            door2
         );

         Config.doorOpened[triggerID] = true;
      }
   }

   private bool checkStateFinished()
   {
      return !door1.GetComponent<Animation>().isPlaying &&
             !door2.GetComponent<Animation>().isPlaying;
   }
}

/*
 * Sets this object's Config.turretDisabledFlag on start and clears it once GameUtils.timerDone(4f)
 * first returns true.
 */
using UnityEngine;

public class Script1228101542 : BaseAnimation
{
   private bool finished;
   private float time;

   void Start()
   {
      GetComponent<Config>().turretDisabledFlag = true;
   }
	void Update()
	{
      if (!finished && GameUtils.timerDone(4f, ref time))
      {
         GetComponent<Config>().turretDisabledFlag = false;            
         finished = true;
      }
	}
}

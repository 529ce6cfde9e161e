/*
 * Adds a public doorState field to BaseAnimation, which Map4 reads and flips.
 */
using UnityEngine;

public class DoorActivator : BaseAnimation
{
   public DOOR_STATE doorState;
}

/*
 * Declares a BaseTrigger subclass that has no members of its own.
 */
using UnityEngine;

public class Trigger1359540802 : BaseTrigger
{
}

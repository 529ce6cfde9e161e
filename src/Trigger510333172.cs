/*
 * Declares a BaseTrigger subclass whose enter and exit handlers are empty.
 */
using UnityEngine;

public class Trigger510333172 : BaseTrigger
{

    private void OnTriggerEnter(Collider other)
    {
    }

    private void OnTriggerExit(Collider other)
    {
    }

}

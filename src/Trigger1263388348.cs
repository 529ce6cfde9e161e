/*
 * Declares a BaseTrigger subclass whose enter and exit handlers are empty.
 */
using UnityEngine;

public class Trigger1263388348 : BaseTrigger
{

    private void OnTriggerEnter(Collider other)
    {
    }

    private void OnTriggerExit(Collider other)
    {
    }

}

/*
 * Forwards every trigger entry and exit to GameUtils.crouchEnterWithToast and crouchExitWithToast
 * respectively.
 */
using UnityEngine;

public class Trigger777642863 : MonoBehaviour
{
    private bool fired;


    private void OnTriggerEnter(Collider other)
    {
        GameUtils.crouchEnterWithToast();
    }

    private void OnTriggerExit(Collider other)
    {
        GameUtils.crouchExitWithToast();
    }
}

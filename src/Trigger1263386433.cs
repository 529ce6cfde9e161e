/*
 * Reparents entering colliders under this object's parent and unparents them on exit.
 */
using UnityEngine;

public class Trigger1263386433 : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        other.transform.parent = transform.parent;
    }

    void OnTriggerExit(Collider other)
    {
        other.transform.parent = null;
    }

}

/*
 * An empty MonoBehaviour with no fields, no Unity messages and no behavior.
 */
using UnityEngine;

public class Trigger1893448089 : MonoBehaviour
{

}

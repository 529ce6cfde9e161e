/*
 * An empty MonoBehaviour with no fields, no Unity messages and no behavior.
 */
using UnityEngine;

public class Script163525473 : MonoBehaviour
{

}

/*
 * An empty MonoBehaviour with no fields, no Unity messages and no behavior.
 */
using UnityEngine;

public class Script1763784699 : MonoBehaviour
{

}

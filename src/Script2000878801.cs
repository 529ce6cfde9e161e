/*
 * An empty MonoBehaviour with no fields, no Unity messages and no behavior.
 */
using UnityEngine;

public class Script2000878801 : MonoBehaviour
{

}

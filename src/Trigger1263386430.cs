/*
 * Declares an empty MonoBehaviour component with no fields, methods or handlers.
 */
using UnityEngine;

public class Trigger1263386430 : MonoBehaviour
{
}

/*
 * Declares a BaseAnimation subclass that adds no members of its own.
 */
using UnityEngine;

public class Script2000874026 : BaseAnimation
{
}

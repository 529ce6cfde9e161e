/*
 * Declares a BaseAnimation subclass that adds no members of its own.
 */
using UnityEngine;

public class Script737680479 : BaseAnimation
{
}

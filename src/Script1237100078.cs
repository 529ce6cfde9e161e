/*
 * Declares a BaseAnimation subclass that adds no members of its own.
 */
using UnityEngine;

public class Script1237100078 : BaseAnimation
{
}

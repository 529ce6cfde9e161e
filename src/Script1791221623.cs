/*
 * Declares a BaseAnimation subclass that adds no members of its own.
 */
using UnityEngine;

public class Script1791221623 : BaseAnimation
{
}

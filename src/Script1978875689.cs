/*
 * Adds nothing to BaseAnimation; all behavior comes from the base class.
 */
using UnityEngine;

public class Script1978875689 : BaseAnimation
{

}

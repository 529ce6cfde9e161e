/*
 * Animation component that adds nothing to BaseAnimation, so all behaviour is inherited.
 */
using UnityEngine;

public class Script291990056 : BaseAnimation
{
}

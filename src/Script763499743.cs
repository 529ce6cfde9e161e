/*
 * Empty subclass; all behavior comes from BaseAnimation unchanged.
 */
using UnityEngine;

public class Script763499743 : BaseAnimation {

}

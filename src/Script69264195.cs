/*
 * Subclasses BaseAnimation without adding or overriding members; all behavior comes from the base.
 */
using UnityEngine;

public class Script69264195 : BaseAnimation {

}

/*
 * Empty subclass; all behavior comes from BaseAnimation unchanged.
 */
using UnityEngine;

public class Script1667224328 : BaseAnimation {

}

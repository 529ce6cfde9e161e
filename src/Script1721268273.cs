/*
 * Empty subclass; all behavior comes from BaseAnimation unchanged.
 */
using UnityEngine;

public class Script1721268273 : BaseAnimation {

}

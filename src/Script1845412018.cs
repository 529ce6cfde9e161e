/*
 * Empty subclass; all behavior comes from BaseAnimation unchanged.
 */
using UnityEngine;

public class Script1845412018 : BaseAnimation {

}

/*
 * No members of its own; behaves exactly like BaseAnimation.
 */
using UnityEngine;

public class Script1358609487 : BaseAnimation {

}

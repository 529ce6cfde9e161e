/*
 * Inherits all behaviour from BaseAnimation and adds no members.
 */
using UnityEngine;


public class Script2081756456 : BaseAnimation {
}

/*
 * Inherits all behaviour from BaseAnimation and adds no members.
 */
using UnityEngine;


public class Script877899080 : BaseAnimation {
}

/*
 * Inherits all behaviour from BaseAnimation and adds no members.
 */
using UnityEngine;

public class Script1977179504 : BaseAnimation {}

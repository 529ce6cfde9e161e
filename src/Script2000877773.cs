/*
 * Inherits all behaviour from BaseAnimation and adds no members.
 */
using UnityEngine;

public class Script2000877773 : BaseAnimation {}

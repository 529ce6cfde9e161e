using UnityEngine;

/// <summary>
/// Script1516260901
/// </summary>
/// <seealso cref="BaseAnimation" />
public class Script1516260901 : BaseAnimation {
}

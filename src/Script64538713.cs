using UnityEngine;

/// <summary>
/// Script64538713
/// </summary>
/// <seealso cref="BaseAnimation" />
public class Script64538713 : BaseAnimation {
}

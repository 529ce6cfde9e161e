using UnityEngine;

/// <summary>
/// Script64538714
/// </summary>
/// <seealso cref="BaseAnimation" />
public class Script64538714 : BaseAnimation {
}

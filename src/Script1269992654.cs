using UnityEngine;

/// <summary>
/// Script1269992654
/// </summary>
/// <seealso cref="BaseAnimation" />
public class Script1269992654 : BaseAnimation {
}

using UnityEngine;

/// <summary>
/// Script710708769
/// </summary>
/// <seealso cref="BaseAnimation" />
public class Script710708769 : BaseAnimation {
}

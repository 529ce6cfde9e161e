using UnityEngine;

/// <summary>
/// Script240552274
/// </summary>
/// <seealso cref="BaseAnimation" />
public class Script240552274 : BaseAnimation {	
}

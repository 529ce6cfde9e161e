using UnityEngine;

/// <summary>
/// Script240552276
/// </summary>
/// <seealso cref="BaseAnimation" />
public class Script240552276 : BaseAnimation {	
}

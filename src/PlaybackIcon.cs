using UnityEngine;

/// <summary>
/// Holds the two sprites that Game.swapPlaybackIcon puts on the playback icon: pause while time
/// runs, play while it is still.
/// </summary>
public class PlaybackIcon : MonoBehaviour
{
	public Sprite pauseSprite;
	public Sprite playSprite;
}

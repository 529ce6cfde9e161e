using UnityEngine;

/// <summary>
/// The player's crouch and damage. Both are static, so Awake clears them on every scene load.
/// </summary>
public class Player : MonoBehaviour
{
	/// <summary>
	/// How far a crouch lowers the player object; standing up raises it back by the same amount.
	/// </summary>
	public const float crouchHeight = 0.5f;

	public static bool crouching;

	/// <summary>
	/// The player dies once damage reaches maxDamage.
	/// </summary>
	public static float damage;
	public static float maxDamage = 100f;

	/// <summary>
	/// What one tracer hit adds; 1 a frame of fire kills in a little over three seconds.
	/// </summary>
	public const float hitDamage = 1f;

	void Awake()
	{
		crouching = false;
		damage = 0f;
	}

	void Update()
	{
		// Game.Update plays the death and the reload once playerFinished is set.
		if (damage >= maxDamage)
		{
			Game.playerFinished = true;
		}
	}

	// A turret's tracer particles reaching the player.
	void OnParticleCollision(GameObject other)
	{
		damage += hitDamage;
	}

	/// <summary>
	/// Only a change of state moves the player, so crouching twice lowers it once.
	/// </summary>
	public static void crouch(bool flag)
	{
		if (flag == crouching)
		{
			return;
		}

		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		float height = flag ? -crouchHeight : crouchHeight;

		player.position = new Vector3(player.position.x, player.position.y + height, player.position.z);
		crouching = flag;
	}
}

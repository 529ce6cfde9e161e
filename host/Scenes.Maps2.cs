using System.Collections.Generic;
using UnityEngine;

/// <summary>What scenes 6 to 12 hold beyond Config's names: the objects their scripts look up, clip lengths and fields.</summary>
public static partial class Scenes
{
	/// <summary>Map7: the turrets' scripts, the platforms with their trigger children, the paused platform.</summary>
	static partial void scene6(Dictionary<ENTITY, GameObject> entities)
	{
		// The left turret is held off by Map7 through its Config flag, which only BaseTurretScript reads.
		var left = entities[ENTITY.TURRET_LEFT].AddComponent<TurretScriptMap7X>();
		left.pauseTime = 1; left.lowerRotationLimit = 200; left.upperRotationLimit = 340;
		var right = entities[ENTITY.TURRET_RIGHT].AddComponent<TurretScriptMap7>();
		right.pauseTime = 1; right.lowerRotationLimit = 20; right.upperRotationLimit = 160;
		// Both beams cross the player's path 3 m ahead, from the side.
		entities[ENTITY.TURRET_LEFT].transform.position = new Vector3(6, 1, 3);
		entities[ENTITY.TURRET_LEFT].transform.eulerAngles = new Vector3(0, 270, 0);
		entities[ENTITY.TURRET_RIGHT].transform.position = new Vector3(-6, 1, 3);
		entities[ENTITY.TURRET_RIGHT].transform.eulerAngles = new Vector3(0, 90, 0);
		foreach (var e in new[] { ENTITY.PLATFORM_1, ENTITY.PLATFORM_2, ENTITY.PLATFORM_3, ENTITY.PLATFORM_4 })
		{
			var platform = entities[e];
			platform.GetComponent<Animation>().AddClip("moving_forward", 10);
			platform.GetComponent<Animation>().AddClip("moving_backward", 10);
			var script = platform.AddComponent<PlatformScriptMap7>();
			script.pauseTime = 2; script.movingHold = 2; script.stopFactor = 2; script.stopTime = 1;
			trigger<PlatformTriggerMap7>(platform.name + "_trigger", platform);
		}
		entities[ENTITY.PLATFORM_4].AddComponent<PlatformPausedMap7>().stopTime = 4;
		// The barriers stop a platform that runs into them (PlatformTriggerMap7 knows them by tag); they stand out of the beams.
		foreach (var e in new[] { ENTITY.BARRIER_LEFT, ENTITY.BARRIER_RIGHT })
		{
			entities[e].tag = "m7";
			entities[e].AddComponent<Collider>().transform.position = new Vector3(0, 1, 40);
		}
	}

	/// <summary>Map8: the turrets' scripts and the platforms with their own sounds and a riding trigger.</summary>
	static partial void scene7(Dictionary<ENTITY, GameObject> entities)
	{
		foreach (var e in new[] { ENTITY.TURRET_1, ENTITY.TURRET_2, ENTITY.TURRET_3 })
		{
			var turret = entities[e].AddComponent<TurretScriptMap8>();
			turret.awakeTime = 1; turret.upperRotationLimitOriginal = 360; turret.upperRotationLimitTurned = 360;
		}
		foreach (var e in new[] { ENTITY.PLATFORM_1, ENTITY.PLATFORM_2, ENTITY.PLATFORM_3 })
		{
			var platform = entities[e];
			platform.GetComponent<Animation>().AddClip("moving_forward", 6);
			platform.GetComponent<Animation>().AddClip("moving_backward", 6);
			foreach (var name in new[] { "platform_starting", "platform_moving", "platform_stopping" })
				sound(name, platform.transform).gameObject.AddComponent<BaseSound>();
			var script = platform.AddComponent<PlatformScriptMap8>();
			script.awakeTime = 1; script.pauseTime = 2; script.stopTime = 5;
			trigger<PlatformTriggerMap8>(platform.name + "_trigger", platform);
		}
	}

	/// <summary>Map9: the lift carries its rider; the top trigger arms the falling trigger below it.</summary>
	static partial void scene8(Dictionary<ENTITY, GameObject> entities)
	{
		trigger<Trigger1363607724>("lift_trigger", entities[ENTITY.LIFT]);
		trigger<Trigger698169826>("top_falling_trigger", null);
		trigger<Trigger1632942436>("falling_trigger", null);
	}

	/// <summary>Map10: the clock platforms on their placeholders, each with a rotating trigger that turns its rider.</summary>
	static partial void scene9(Dictionary<ENTITY, GameObject> entities)
	{
		foreach (var e in new[] { ENTITY.PLATFORM_TOP, ENTITY.PLATFORM_MIDDLE, ENTITY.PLATFORM_BOTTOM })
		{
			var platform = entities[e];
			var animation = platform.GetComponent<Animation>();
			foreach (var clip in new[] { "rotating_forward", "rotating_backward" }) animation.AddClip(clip, 10, WrapMode.Loop);
			foreach (var clip in new[] { "stopping_forward", "stopping_backward", "starting_forward", "starting_backward" }) animation.AddClip(clip, 2);
			var script = platform.AddComponent<PlatformScriptMap10>();
			script.targetSpeedValue = 1;
			script.placeholder = new GameObject(platform.name + "_placeholder");
			var rider = trigger<TriggerParentAndRotateMap10>(platform.name + "_trigger", platform);
			rider.parentTo = script.placeholder;
			rider.animationTime = 10;
		}
	}

	/// <summary>Map12: the platforms' sounds and tag, the barrier-guard triggers (TriggerX, each with its TriggerZ), the corridor.</summary>
	static partial void scene11(Dictionary<ENTITY, GameObject> entities)
	{
		var map = GameObject.Find("game").GetComponent<Map12>();
		map.tumblerSwitchingHold = 1; map.barriersSwitchingHold = 1; map.stateToggleHold = 1;
		foreach (var e in new[] { ENTITY.PLATFORM_1, ENTITY.PLATFORM_2 })
		{
			entities[e].tag = "platform";
			entities[e].AddComponent<Collider>();
			sound("platform_moving", entities[e].transform).gameObject.AddComponent<BaseSound>();
			foreach (PLATFORM_STATE_MAP12 clip in System.Enum.GetValues(typeof(PLATFORM_STATE_MAP12)))
				entities[e].GetComponent<Animation>().AddClip(clip.ToString().ToLower(), 3);
		}
		for (int i = 1; i <= 4; i++)
			foreach (var side in new[] { "right", "left" })
			{
				string suffix = side == "right" ? "_dup_1" : "";
				var x = trigger<TriggerX>("ct_" + side + "_trigger12_x" + i + suffix, null);
				x.triggerZ = trigger<TriggerZ>("ct_" + side + "_trigger12_z" + i + suffix, null);
				x.barrier = (BARRIER)System.Enum.Parse(typeof(BARRIER), side.ToUpper() + (i <= 2 ? "_ENTER" : "_EXIT"));
			}
		trigger<TriggerCorridorMusic>("corridor_trigger", null).fadingTime = 2;
	}

	/// <summary>Map13: the final sequence's trigger with its times, and the presses' clip.</summary>
	static partial void scene12(Dictionary<ENTITY, GameObject> entities)
	{
		var final = trigger<Trigger510202942>("final_trigger", null);
		final.initialHoldTime = 1; final.suspenseTime = 2; final.fadeAmbientTime = 2; final.pressTime = 0.5f;
		final.fadeTime = 2; final.beforeToastTime = 1; final.toastDisplayedTime = 3; final.afterToastTime = 4;
		foreach (var e in new[] { ENTITY.PRESS_L, ENTITY.PRESS_R })
			entities[e].GetComponent<Animation>().AddClip("animation", 4, WrapMode.Loop);
	}
}

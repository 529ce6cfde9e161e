using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>What scenes 1 to 5 hold beyond Config's names: objects that scripts look up, clip lengths, trigger fields.</summary>
public static partial class Scenes
{
	/// <summary>Map1: the colliders its scripts move, the platform that time stops, and its turrets.</summary>
	static partial void scene1(Dictionary<ENTITY, GameObject> entities)
	{
		new GameObject("vent_collider").AddComponent<Collider>();
		new GameObject("cs_door_collider").AddComponent<Collider>();
		new GameObject("last_vent").AddComponent<Animation>().gameObject.AddComponent<LastVent>();
		entities[ENTITY.PLATFORM].AddComponent<BaseAnimation>();
		turrets(entities);
		// Turrets 2 and 3 start disabled; after a checkpoint reload Map1 enables them once its loops have faded in.
		entities[ENTITY.TURRET_2].GetComponent<Config>().turretDisabledFlag = true;
		entities[ENTITY.TURRET_3].GetComponent<Config>().turretDisabledFlag = true;
	}

	/// <summary>Map2: the platform's legs last long enough for the gates to close past 5 s of the way back.</summary>
	static partial void scene2(Dictionary<ENTITY, GameObject> entities)
	{
		var platform = entities[ENTITY.PLATFORM_MAIN].GetComponent<Animation>();
		platform.AddClip("forward", 10);
		platform.AddClip("backward", 10);
	}

	/// <summary>Map3: a door trigger for each sliding door pair (its Config.doorOpened key), and its turrets.</summary>
	static partial void scene3(Dictionary<ENTITY, GameObject> entities)
	{
		for (int i = 0; i < 5; i++)
		{
			var door = trigger<TriggerDoorStateMap3>("door_trigger_" + i, null);
			door.triggerID = i;
			door.waitTime = 1;
			door.door1 = entities[(ENTITY)System.Enum.Parse(typeof(ENTITY), "SLIDING_DOOR_" + i + "_L")];
			door.door2 = entities[(ENTITY)System.Enum.Parse(typeof(ENTITY), "SLIDING_DOOR_" + i + "_R")];
		}
		turrets(entities);
	}

	/// <summary>Map5: the door that closes once, and its turrets.</summary>
	static partial void scene5(Dictionary<ENTITY, GameObject> entities)
	{
		var door = trigger<Trigger510362966>("Trigger510362966", null);
		door.door1 = ENTITY.DOOR_L_0;
		door.door2 = ENTITY.DOOR_L_1;
		turrets(entities);
		// Turrets 4 and 5 start disabled; Trigger510362965 enables them.
		entities[ENTITY.TURRET_4].GetComponent<Config>().turretDisabledFlag = true;
		entities[ENTITY.TURRET_5].GetComponent<Config>().turretDisabledFlag = true;
	}

	/// <summary>
	/// The turrets' script, each 8 m from the player on a circle, its beam pointing away from him (a
	/// turret finds the player who stands in its beam).
	/// </summary>
	private static void turrets(Dictionary<ENTITY, GameObject> entities)
	{
		int i = 0;
		foreach (var turret in entities.Where(e => e.Key.ToString().StartsWith("TURRET")).Select(e => e.Value))
		{
			double angle = System.Math.PI / 3 * i++;
			turret.transform.position = new Vector3(8 * (float)System.Math.Sin(angle), 1, 8 * (float)System.Math.Cos(angle));
			turret.transform.LookAt(new Vector3(16 * (float)System.Math.Sin(angle), 1, 16 * (float)System.Math.Cos(angle)));
			turret.AddComponent<BaseTurretScript>().upperRotationLimit = 360;
		}
	}
}

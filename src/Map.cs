/*
 * Builds static lookups from entity, sound and GUI keys to scene GameObjects, found by the names
 * Config supplies. initialize must run before any get call, and the entity and sound tables use
 * Config.currentMapID rather than the mapID argument. Names with no matching active object are
 * skipped, so get throws KeyNotFoundException for those keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Map {
	public static Dictionary<ENTITY,GameObject> entityMap;
	public static Dictionary<SOUND,GameObject> soundMap;
	public static Dictionary<GUI,GameObject> guiMap;

	public static void initialize(int mapID) {
		entityMap = createEntityMap();
		soundMap = createSoundMap();
		guiMap = createGuiMap();
	}

	public static void unload(int mapID) {
	}

	public static GameObject get(ENTITY e) {
		return entityMap[e];
	}

	public static GameObject get(SOUND s) {
		return soundMap[s];
	}

	public static GameObject get(GUI g) {
		return guiMap[g];
	}

	private static Dictionary<ENTITY,GameObject> createEntityMap() {
		// Replaces the static field at once, so the previous table is discarded even before
		// initialize assigns the return value.
		entityMap = new Dictionary<ENTITY,GameObject>();

		foreach(KeyValuePair<ENTITY,String> entry in Config.getEntityConfig(Config.currentMapID)) {
			if(GameObject.Find(entry.Value)!=null) {
				entityMap[entry.Key] = GameObject.Find(entry.Value);
			}
		}
		return entityMap;
	}

	private static Dictionary<SOUND,GameObject> createSoundMap() {
		soundMap = new Dictionary<SOUND,GameObject>();

		foreach(KeyValuePair<SOUND,String> entry in Config.getSoundConfig(Config.currentMapID)) {
			if(GameObject.Find(entry.Value)!=null) {
				soundMap[entry.Key] = GameObject.Find(entry.Value);
			}
		}
		return soundMap;
	}
	
	private static Dictionary<GUI,GameObject> createGuiMap() {
		guiMap = new Dictionary<GUI,GameObject>();
		
		foreach(KeyValuePair<GUI,String> entry in Config.getGuiConfig()) {
			if(GameObject.Find(entry.Value)!=null) {
				guiMap[entry.Key] = GameObject.Find(entry.Value);
			}
		}
		return guiMap;
	}
}

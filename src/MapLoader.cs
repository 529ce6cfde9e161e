/*
 * loadMap only sets the static loaded flag; mapID is not used.
 */
using UnityEngine;
using InControl;

public class MapLoader {
  public static bool loaded = false;
  
  public static void loadMap(int mapID) {
	loaded=true;
  }
}

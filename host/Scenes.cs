/*
 * Builds the scenes that the game's scripts load. Start resets Engine, registers a builder for the
 * launcher, the menu, the loader and each map id, and then loads the launcher. A map builder first
 * makes the shared game and player objects and then one object per Config entity. After those come
 * the sounds, whose parents are found by name, then the turret children, the GUI objects and their
 * touch wiring, and the switch triggers; wire then hands the triggers to the controller's tumbler
 * fields by index, and the scene's own sceneN method runs last. Volume lets a command find a
 * trigger volume by object or script name, and makes one when none exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The scenes that the scripts load, built from Config's own names: the objects that the scripts look
/// up, with the components that they get from them, and the public fields wired as the scenes did.
/// </summary>
public static partial class Scenes
{
	/// <summary>The controller of each map scene: scene 6 holds Map7's entries, scene 7 Map8's, and so on.</summary>
	public static readonly Type[] controllers =
	{
		null, typeof(Map1), typeof(Map2), typeof(Map3), typeof(Map4), typeof(Map5), typeof(Map7),
		typeof(Map8), typeof(Map9), typeof(Map10), typeof(Map11), typeof(Map12), typeof(Map13)
	};

	/// <summary>The HUD objects and the EventHandlers pair that each one's touch down and up call.</summary>
	private static readonly string[,] touches =
	{
		{ "icon_back", "onBackDown", "onBackUp" },
		{ "icon_quit", "onReloadDown", "onReloadUp" },
		{ "icon_playback", "onPlaybackDown", "onPlaybackUp" },
		{ "icon_alert", "onAlertDown", "onAlertUp" },
		{ "icon_use", "onAlertDown", "onAlertUp" },
		{ "icon_crouch", "onAlertDown", "onAlertUp" },
		{ "icon_settings", "onSettingsDown", "onSettingsUp" },
		{ "TouchpadMove", "onTouchpadMovePointerDown", "onTouchpadMovePointerUp" },
		{ "TouchpadRotate", "onTouchpadRotatePointerDown", "onTouchpadRotatePointerUp" },
	};

	/// <summary>The switches of each scene: trigger object, its alert, the switch it turns.</summary>
	private static readonly Dictionary<int, object[][]> tumblers = new Dictionary<int, object[][]>
	{
		{ 2, new[] { new object[] { "tumbler_trigger", ALERT.MAP2_TUMBLER, ENTITY.TUMBLER } } },
		{ 3, new[] { new object[] { "tumbler_trigger", ALERT.MAP3_TUMBLER, ENTITY.TUMBLER } } },
		{ 4, new[] { new object[] { "tumbler_trigger", ALERT.MAP4_TUMBLER, ENTITY.TUMBLER } } },
		{ 5, new[] { new object[] { "tumbler_trigger_1", ALERT.MAP5_TUMBLER1, ENTITY.TUMBLER_1 }, new object[] { "tumbler_trigger_2", ALERT.MAP5_TUMBLER2, ENTITY.TUMBLER_2 } } },
		{ 6, new[] { new object[] { "tumbler_trigger", ALERT.MAP7_TUMBLER, ENTITY.TUMBLER } } },
		{ 7, new[] { new object[] { "tumbler_trigger_1", ALERT.MAP8_TUMBLER_1, ENTITY.TUMBLER_1 }, new object[] { "tumbler_trigger_2", ALERT.MAP8_TUMBLER_2, ENTITY.TUMBLER_2 }, new object[] { "tumbler_trigger_3", ALERT.MAP8_TUMBLER_3, ENTITY.TUMBLER_3 } } },
		{ 9, new[] { new object[] { "tumbler_trigger_1", ALERT.MAP10_TUMBLER_1, ENTITY.TUMBLER_1 }, new object[] { "tumbler_trigger_2", ALERT.MAP10_TUMBLER_2, ENTITY.TUMBLER_2 }, new object[] { "tumbler_trigger_3", ALERT.MAP10_TUMBLER_3, ENTITY.TUMBLER_3 } } },
		{ 11, new[] { new object[] { "tumbler_trigger", ALERT.MAP12_TUMBLER, ENTITY.TUMBLER } } },
	};

	/// <summary>Sounds that follow the time state (BaseSound): all but the interface, time, heart and flatline ones.</summary>
	private static bool followsTime(SOUND s)
	{
		// Decided by enum name: FLATLINE, HEARTBEAT and any SOUND whose name starts with UI_ or
		// TIME_ get no BaseSound.
		string n = s.ToString();
		return !n.StartsWith("UI_") && !n.StartsWith("TIME_") && s != SOUND.FLATLINE && s != SOUND.HEARTBEAT;
	}

	/// <summary>A fresh player: the data folder, the scenes, and the launcher scene loaded.</summary>
	public static void Start(string dataPath)
	{
		Engine.Reset(dataPath);
		Engine.RegisterScene("launcher", () => new GameObject("launcher").AddComponent<Launcher>());
		Engine.RegisterScene("menu", menu);
		Engine.RegisterScene("loader", () =>
		{
			new GameObject("loader").AddComponent<Loader>();
			new GameObject("Camera_loader");
		});
		// Index 0 of controllers is null, so the map scenes are registered as "1" to "12" and id 0
		// never reaches map.
		for (int i = 1; i < controllers.Length; i++)
		{
			// Each pass gets its own copy because the lambdas run later, and by then the loop's
			// single variable would hold 13 in every one of them.
			int id = i;
			Engine.RegisterScene(id.ToString(), () => map(id));
		}
		// Loaded only after every scene has been registered, so each name is known before anything
		// loads.
		Engine.LoadScene("launcher");
	}

	private static void menu()
	{
		var menu = new GameObject("menu");
		menu.AddComponent<Menu>().swipeControl = menu.AddComponent<SwipeControl>();
		foreach (var name in new[] { "music", "click", "dismiss", "dialog", "map_selected", "ok", "cancel" })
			sound(name, null).loop = name == "music";
	}

	private static AudioSource sound(string name, Transform parent)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		var source = go.AddComponent<AudioSource>();
		source.playOnAwake = false;
		return source;
	}

	private static GameObject child(GameObject parent, string name, Vector3 localPosition)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	private static void map(int id)
	{
		// Named "game" because Slide and scene11 find it by that name.
		var game = new GameObject("game");
		game.AddComponent<Game>();
		game.AddComponent<Config>();
		var handlers = game.AddComponent<EventHandlers>();
		var controller = game.AddComponent(controllers[id]);

		// The Player tag is how Walk and Player.crouch find this object.
		var player = new GameObject("player") { tag = "Player" };
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<Player>();
		player.AddComponent<FirstPersonController>();
		player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		var camera = child(player, "camera", new Vector3(0, 0.8f, 0));
		camera.tag = "MainCamera";
		camera.AddComponent<AudioListener>();
		new GameObject("dummy").AddComponent<Rigidbody>().useGravity = false;
		foreach (var location in new[] { "reloadLocation", "reloadLocation1", "reloadLocation2" })
			new GameObject(location).transform.position = new Vector3(location.Length * 10, 1, 0);

		var entities = new Dictionary<ENTITY, GameObject>();
		// Each entity becomes an object named by Config and carrying an Animation. Turrets also
		// get their own Config, whose turretDisabledFlag scene1 and scene5 set, and DOOR_ entities
		// get a DoorActivator.
		foreach (var pair in Config.getEntityConfig(id))
		{
			var go = entities[pair.Key] = new GameObject(pair.Value);
			go.AddComponent<Animation>();
			if (pair.Key.ToString().StartsWith("TURRET")) go.AddComponent<Config>();
			if (pair.Key.ToString().StartsWith("DOOR_")) go.AddComponent<DoorActivator>();
		}

		foreach (var pair in Config.getSoundConfig(id))
		{
			// A value "a/b" puts source b under the object named a when one exists, and at the
			// root otherwise; with no slash, slash is -1 and the whole value is the name.
			int slash = pair.Value.LastIndexOf('/');
			var parent = slash < 0 ? null : GameObject.Find(pair.Value.Substring(0, slash));
			var source = sound(pair.Value.Substring(slash + 1), parent == null ? null : parent.transform);
			if (followsTime(pair.Key)) source.gameObject.AddComponent<BaseSound>();
		}

		// Each turret gets its two sounds and four children: line_start and line_end lie 0.5 m and
		// 20 m along its local z axis, and the tracer's emission starts off.
		foreach (var turret in entities.Where(e => e.Key.ToString().StartsWith("TURRET")).Select(e => e.Value))
		{
			sound("turret_moving", turret.transform);
			sound("turret_firing", turret.transform);
			child(turret, "line_start", new Vector3(0, 0, 0.5f));
			child(turret, "line_end", new Vector3(0, 0, 20));
			child(turret, "tracer_prefab", Vector3.zero).AddComponent<ParticleSystem>().enableEmission = false;
			child(turret, "line_renderer_prefab", Vector3.zero).AddComponent<LineRenderer>();
		}

		foreach (var pair in Config.getGuiConfig())
		{
			// path also builds any parent named in the GUI path that is not there yet; the slider
			// entry gets a Slider, and every other entry gets an Image.
			var go = path(pair.Value);
			if (pair.Key == GUI.SLIDER) go.AddComponent<Slider>();
			else go.AddComponent<Image>();
		}
		var playback = GameObject.Find("icon_playback");
		playback.AddComponent<Button>();
		var icon = playback.AddComponent<PlaybackIcon>();
		icon.pauseSprite = new Sprite { name = "pause" };
		icon.playSprite = new Sprite { name = "play" };
		GameObject.Find("TouchpadMove").AddComponent<TouchPadMove>();
		GameObject.Find("TouchpadRotate").AddComponent<TouchPadRotate>();
		// Each row gives an object and the EventHandlers methods that its touch down and up call;
		// icon_alert, icon_use and icon_crouch share one pair.
		for (int i = 0; i < touches.GetLength(0); i++)
		{
			var wiring = GameObject.Find(touches[i, 0]).AddComponent<TouchWiring>();
			wiring.handlers = handlers;
			wiring.down = touches[i, 1];
			wiring.up = touches[i, 2];
		}

		var triggers = new List<GameObject>();
		object[][] switches;
		// Scenes 1, 8, 10 and 12 have no entry and get no switch triggers.
		if (tumblers.TryGetValue(id, out switches))
			foreach (var s in switches)
			{
				// controllers[9] is Map10, so the three switches of scene 9 get
				// TriggerTumblerMap10.
				var tumbler = (TriggerTumbler)trigger(controllers[id] == typeof(Map10) ? typeof(TriggerTumblerMap10) : typeof(TriggerTumbler), (string)s[0], null);
				tumbler.alert = (ALERT)s[1];
				tumbler.tumbler = (ENTITY)s[2];
				// triggers keeps the table's order, which wire relies on to give tumbler1 the
				// first switch.
				triggers.Add(tumbler.gameObject);
			}
		// Runs after the switch triggers exist, since wire reads them by index.
		wire(controller, triggers, entities);
		switch (id)
		{
			case 1: scene1(entities); break;
			case 2: scene2(entities); break;
			case 3: scene3(entities); break;
			case 4: scene4(entities); break;
			case 5: scene5(entities); break;
			case 6: scene6(entities); break;
			case 7: scene7(entities); break;
			case 8: scene8(entities); break;
			case 9: scene9(entities); break;
			case 10: scene10(entities); break;
			case 11: scene11(entities); break;
			case 12: scene12(entities); break;
		}
	}

	// What a map scene holds beyond Config's names (its own objects, clip lengths, fields), one a scene.
	static partial void scene1(Dictionary<ENTITY, GameObject> entities);
	static partial void scene2(Dictionary<ENTITY, GameObject> entities);
	static partial void scene3(Dictionary<ENTITY, GameObject> entities);
	static partial void scene4(Dictionary<ENTITY, GameObject> entities);
	static partial void scene5(Dictionary<ENTITY, GameObject> entities);
	static partial void scene6(Dictionary<ENTITY, GameObject> entities);
	static partial void scene7(Dictionary<ENTITY, GameObject> entities);
	static partial void scene8(Dictionary<ENTITY, GameObject> entities);
	static partial void scene9(Dictionary<ENTITY, GameObject> entities);
	static partial void scene10(Dictionary<ENTITY, GameObject> entities);
	static partial void scene11(Dictionary<ENTITY, GameObject> entities);
	static partial void scene12(Dictionary<ENTITY, GameObject> entities);

	/// <summary>A new object at a GUI path, under the objects of its parents ("slider/Fill Area/Fill").</summary>
	private static GameObject path(string name)
	{
		int slash = name.LastIndexOf('/');
		// Recursive: for "slider/Fill Area/Fill" it looks up "slider/Fill Area", builds that
		// object the same way when the lookup finds nothing, and adds Fill under it at the local
		// origin.
		return slash < 0 ? new GameObject(name) : child(GameObject.Find(name.Substring(0, slash)) ?? path(name.Substring(0, slash)), name.Substring(slash + 1), Vector3.zero);
	}

	/// <summary>The controller's public object fields, as the scene set them.</summary>
	private static void wire(Component controller, List<GameObject> triggers, Dictionary<ENTITY, GameObject> entities)
	{
		foreach (var field in controller.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			// The digits in a field's name pick the target. turret3 gets the TURRET_3 entity,
			// tumbler2 gets triggers[1], and a tumbler field with no digits gets triggers[0]. A
			// tumbler index past the end of the list leaves the field as it was.
			string digits = new string(field.Name.Where(char.IsDigit).ToArray());
			int index = digits.Length > 0 ? int.Parse(digits) - 1 : 0;
			if (field.Name.StartsWith("turret")) field.SetValue(controller, entities[(ENTITY)Enum.Parse(typeof(ENTITY), "TURRET_" + digits)]);
			else if (field.Name.StartsWith("tumbler") && index < triggers.Count) field.SetValue(controller, triggers[index]);
		}
	}

	/// <summary>A trigger volume named NAME under PARENT (or at the root) holding the script T.</summary>
	private static T trigger<T>(string name, GameObject parent) where T : Component
	{
		return (T)trigger(typeof(T), name, parent);
	}

	private static Component trigger(Type script, string name, GameObject parent)
	{
		// With a parent, the volume is a child at the parent's origin. Either way its Collider is
		// a trigger, which is how volume recognises it.
		var go = parent == null ? new GameObject(name) : child(parent, name, Vector3.zero);
		go.AddComponent<Collider>().isTrigger = true;
		return go.AddComponent(script);
	}

	/// <summary>
	/// The trigger volume that holds the script class (or is named) NAME; one is made, around the
	/// script, on first use when the scene has none.
	/// </summary>
	public static GameObject volume(string name)
	{
		// Three lookups in turn. First, an object with that name. Second, an active object with a
		// trigger Collider that carries a component whose type name matches. Last, a MonoBehaviour
		// type of that name in Game's assembly, for which a new trigger volume is built at the
		// root. Any other name returns null.
		var found = GameObject.Find(name);
		if (found != null) return found;
		foreach (var go in Engine.SceneObjects())
			if (go.activeInHierarchy && go.GetComponent<Collider>() != null && go.GetComponent<Collider>().isTrigger)
				foreach (var c in go.GetComponents(typeof(Component)))
					if (c.GetType().Name == name) return go;
		var type = typeof(Game).Assembly.GetType(name);
		if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) return null;
		return trigger(type, name, null).gameObject;
	}
}

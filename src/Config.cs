/*
 * Holds per-map lookup tables and some static game state that other scripts read and write through
 * the class name. getEntityConfig and getSoundConfig switch on a map number from 1 to 12. Each
 * builds a fresh dictionary from ENTITY or SOUND keys to strings and returns null for any other
 * number. getGuiConfig returns one GUI table that is the same for every map. Awake, which Unity
 * runs for each Config component, resets the platform flag and the five door flags. The current
 * map number, the two tumbler states and the per-instance turret and player flags are left alone
 * by Awake.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour so Unity calls Awake when the component loads; the static methods can
/// be called without any instance existing.
/// </summary>
public class Config : MonoBehaviour {

	/// <summary>
	/// Equals the highest case label in both switches below, which accept map numbers 1 through 12;
	/// adding a map means a new case in each switch as well as changing this value.
	/// </summary>
	public const int numMaps = 12;
	/// <summary>
	/// Constant path text; the class itself never joins it with the names returned by getGuiConfig.
	/// </summary>
	public const string basePath = "textures/gui/common";

	/// <summary>
	/// Shared by every script and not reset by Awake, so it keeps its last value until assigned;
	/// before any assignment it is 0, a number both lookup methods answer with null.
	/// </summary>
	static public int currentMapID;
	/// <summary>
	/// Static and set back to false in every Awake, so a second Config waking later clears a true
	/// value set through the first.
	/// </summary>
	static public bool platformMoves;
	/// <summary>
	/// Null until the first Awake runs; after that it holds keys 0 to 4. Reading any other key with
	/// the indexer throws KeyNotFoundException, while assigning one adds it.
	/// </summary>
	static public Dictionary<int, bool> doorOpened;
	/// <summary>
	/// Both tumbler states are static and, unlike the door flags, untouched by Awake, so they start
	/// at the enum's zero value and then keep whatever was last assigned.
	/// </summary>
	static public TUMBLER_STATE tumblerLeftState;
	static public TUMBLER_STATE tumblerRightState;

	/// <summary>
	/// Instance flags with false initializers; each Config component has its own copy, and Awake
	/// does not reset them.
	/// </summary>
	public bool turretDisabledFlag = false;
	public bool turretEnabledFlag = false;
	public bool playerDetected = false;
	public bool playerVisible = false;

	/// <summary>
	/// Unity calls this once per component before Start. Because it runs per component, every
	/// Config that wakes resets the shared static fields again.
	/// </summary>
	void Awake () {
		platformMoves = false;
		// Builds a new dictionary rather than clearing the old one, so a reference another script
		// kept to the previous dictionary stops seeing later changes. All five entries start false
		// on every wake.
		doorOpened = new Dictionary<int,bool> () {
			{0, false},
			{1, false},
			{2, false},
			{3, false},
			{4, false},
		};
	}

	/// <summary>
	/// Builds a new ENTITY-to-string table on every call, so a caller may change the result without
	/// affecting later calls, at the cost of an allocation each time. Map numbers 1 to 12 get a
	/// table; 0, negatives and anything above 12 get null.
	/// </summary>
	static public Dictionary<ENTITY, string> getEntityConfig (int mapID) {

		// Every case returns, so nothing falls through. Collection initializers call Add, so a key
		// written twice inside one case throws ArgumentException when that case runs, not at
		// compile time.
		switch (mapID) {
		    // The largest table: two vents, five BR fans and one COR fan, three lifts each with a
		    // left and right door, three sliding-door pairs, three turrets and a platform.
		    case 1:
			return new Dictionary<ENTITY, string> {
				{ENTITY.VENT1, "ma__cr_vent_with_wall3_dup_1"},
				{ENTITY.VENT2, "ma__cr_vent_with_wall4_dup_1"},

				{ENTITY.BR_FAN1, "ma__fan4_dup_1"},
				{ENTITY.BR_FAN2, "ma__fan_dup_1"},
				{ENTITY.BR_FAN3, "ma__fan2_dup_1"},
				{ENTITY.BR_FAN4, "ma__fan1_dup_1"},
				{ENTITY.BR_FAN5, "ma__fan5_dup_1"},

				{ENTITY.COR_FAN6, "ma__fan_pa1"},

				{ENTITY.LIFT_0, "ma__polySurface1060_dup_1"},
				{ENTITY.LIFT_1, "ma__polySurface1022_dup_1"},
				{ENTITY.LIFT_2, "ma__polySurface1023_dup_1"},

				{ENTITY.LIFT_0_DOOR_L, "ma__left_half1_dup_1"},
				{ENTITY.LIFT_0_DOOR_R, "ma__right_half1_dup_1"},
				{ENTITY.LIFT_1_DOOR_L, "ma__left_half2_dup_1"},
				{ENTITY.LIFT_1_DOOR_R, "ma__right_half2_dup_1"},
				{ENTITY.LIFT_2_DOOR_L, "ma__left_half_dup_1"},
				{ENTITY.LIFT_2_DOOR_R, "ma__right_half_dup_1"},

				{ENTITY.SLIDING_DOOR_0_R, "ma__polySurface1064_dup_1"},
				{ENTITY.SLIDING_DOOR_0_L, "ma__polySurface1063_dup_1"},
				{ENTITY.SLIDING_DOOR_1_L, "ma__zpolySurface1063z_dup_1"},
				{ENTITY.SLIDING_DOOR_1_R, "ma__zpolySurface1064z_dup_1"},
				{ENTITY.SLIDING_DOOR_2_L, "ma__polySurface28_dup_1"},
				{ENTITY.SLIDING_DOOR_2_R, "ma__polySurface33_dup_1"},

				{ENTITY.TURRET_1, "ma__turret_up_dup_1"},
				{ENTITY.TURRET_2, "ma__turret_up_dup_2"},
				{ENTITY.TURRET_3, "ma_turret_upx1"},

				{ENTITY.PLATFORM, "ma__polySurface1020_dup_1"}
			};

			// PLATFORM_MAIN and the PLATFORM_SIDE_COL keys appear in no other map, so asking
			// another map's table for them with the indexer throws KeyNotFoundException.
			case 2:
			return new Dictionary<ENTITY, string> {
				{ENTITY.TUMBLER, "ma_switch1"},
				{ENTITY.PLATFORM_MAIN, "ma_pl1"},
				{ENTITY.PLATFORM_SIDE, "ma_pl2"},
				{ENTITY.PLATFORM_SIDE_COL, "ca_pl_2_col"},
				{ENTITY.PLATFORM_SIDE_COL_END, "ca_pl_2_col_l"},
				{ENTITY.PLATFORM_SIDE_COL_START, "ca_pl_2_col_f"},
				{ENTITY.GATE1, "ma_gates_gates_1"},
				{ENTITY.GATE2, "ma_gates_gates_2"},
				{ENTITY.GATE3, "ma_gates_gates_3"},
				{ENTITY.GATE4, "ma_gates_gates_4"}
			};

			// Five sliding-door pairs, numbered 0 to 4, against three in map 1. The same ENTITY
			// key maps to a different string per map, so a lookup has to use the table for the
			// right map number.
			case 3: 
			return new Dictionary<ENTITY, string> {
				{ENTITY.TUMBLER, "ma_switch_handle"},
				{ENTITY.TOWER, "ma_tower"},
				{ENTITY.PLACEHOLDER, "tower_placeholder"},

				{ENTITY.SLIDING_DOOR_0_L, "ma_doors_group42_polySurface28_dup_1"},
				{ENTITY.SLIDING_DOOR_0_R, "ma_doors_group42_polySurface33"},
				{ENTITY.SLIDING_DOOR_1_L, "ma_doors_group41_polySurface84"},
				{ENTITY.SLIDING_DOOR_1_R, "ma_doors_group41_polySurface83"},
				{ENTITY.SLIDING_DOOR_2_L, "ma_doors_group40_polySurface647"},
				{ENTITY.SLIDING_DOOR_2_R, "ma_doors_group40_polySurface648"},
				{ENTITY.SLIDING_DOOR_3_L, "ma_doors_group39_polySurface644"},
				{ENTITY.SLIDING_DOOR_3_R, "ma_doors_group39_polySurface28"},
				{ENTITY.SLIDING_DOOR_4_L, "ma_doors_door_exit_polySurface33_dup_1"},
				{ENTITY.SLIDING_DOOR_4_R, "ma_doors_door_exit_polySurface28_dup_2"},

				{ENTITY.TURRET_1, "ma_turret_animated_part_m3"},
				{ENTITY.TURRET_2, "ma_turret_animated_part1_m3"},
			}; 

			// Uses the DOOR_L and DOOR_R keys instead of the SLIDING_DOOR keys, with indices 0 and
			// 1 on each side.
			case 4:
			return new Dictionary<ENTITY, string> {
				{ENTITY.TUMBLER, "ma_tumbler_ps140"},

				{ENTITY.DOOR_L_0, "ma_doors_polySurface178"},
				{ENTITY.DOOR_L_1, "ma_doors_polySurface183"},
				{ENTITY.DOOR_R_0, "ma_doors_polySurface1411"},
				{ENTITY.DOOR_R_1, "ma_doors_polySurface1412"},
			}; 

			// GATE2 is listed before GATE1, which does not matter because lookups go by key;
			// enumeration order of a Dictionary is not guaranteed to follow insertion order.
			case 5:
			return new Dictionary<ENTITY, string> {
				{ENTITY.TURRET_1, "ma_turret2_turret_animated_part"},
				{ENTITY.TURRET_2, "ma_turret3_turret_animated_part_dup_1"},
				{ENTITY.TURRET_3, "ma_no_transform_turret_animated_part_dup_2"},
				{ENTITY.TURRET_4, "ma_turret3_turret_animated_part_dup_2"},
				{ENTITY.TURRET_5, "ma_no_transform_turret_animated_part3"},

				{ENTITY.VENT1, "ma_no_transform_tmp_cor_room_polySurface40"},
				{ENTITY.VENT2, "ma_no_transform_tmp_cor_room_polySurface26"},

				{ENTITY.GATE2, "ma_bake_in_box_polySurface55_dup_1"},
				{ENTITY.GATE3, "ma_bake_in_box_polySurface56_dup_1"},
				{ENTITY.GATE1, "ma_bake_in_box_polySurface63_dup_1"},
				{ENTITY.GATE4, "ma_bake_in_box_polySurface62_dup_1"},

				{ENTITY.TUMBLER_1, "ma_no_transform_polySurface1318"},
				{ENTITY.TUMBLER_2, "ma_no_transform_polySurface1319"},

				{ENTITY.DOOR_L_0, "ma_bake_in_box_polySurface909_dup_1"},
				{ENTITY.DOOR_L_1, "ma_bake_in_box_in_bake_box"},
				{ENTITY.DOOR_R_0, "ma_bake_in_box_polySurface884_dup_1"},
				{ENTITY.DOOR_R_1, "ma_bake_in_box_polySurface885_dup_1"},
			}; 

			// One tumbler, four numbered platforms, and a left and right pair each of barriers and
			// turrets.
			case 6:
			return new Dictionary<ENTITY, string> {
				{ENTITY.TUMBLER, "ma_tumbler_m7"},

				{ENTITY.PLATFORM_1, "ma_platform_m71"},
				{ENTITY.PLATFORM_2, "ma_platform_m72"},
				{ENTITY.PLATFORM_3, "ma_platform_m73"},
				{ENTITY.PLATFORM_4, "ma_platform_m74"},

				{ENTITY.BARRIER_LEFT, "ma_bar_l_m7"},
				{ENTITY.BARRIER_RIGHT, "ma_bar_r_m7"},
				{ENTITY.TURRET_LEFT, "ma_turret_m71"},
				{ENTITY.TURRET_RIGHT, "ma_turret_m72"}
			}; 

			// Three platforms, three tumblers and three turrets, numbered 1 to 3 in each group.
			case 7:
			return new Dictionary<ENTITY, string> {
				{ENTITY.PLATFORM_1, "ma_pl_moving2_pl_dup_2"},
				{ENTITY.PLATFORM_2, "ma_pl_moving3_pl_dup_1"},
				{ENTITY.PLATFORM_3, "ma_pl_moving4_plz"},

				{ENTITY.TUMBLER_1, "ma_pl_moving2_tumbler2z"},
				{ENTITY.TUMBLER_2, "ma_pl_moving3_tumbler1z"},
				{ENTITY.TUMBLER_3, "ma_pl_moving4_tumbler3z"},

				{ENTITY.TURRET_1, "ma_pl_moving2_tur_dup_2"},
				{ENTITY.TURRET_2, "ma_pl_moving3_tur_dup_1"},
				{ENTITY.TURRET_3, "ma_pl_moving4_turz"},
			};

			// Reuses map 1's LIFT_0 door keys, but the lift itself is under LIFT, not LIFT_0. Code
			// shared with map 1 therefore has to pick the lift key by map.
			case 8:
			return new Dictionary<ENTITY, string> {
				{ENTITY.LIFT_0_DOOR_L, "ma_door_animated_l_m9"},
				{ENTITY.LIFT_0_DOOR_R, "ma_door_animated_r_m9"},
				{ENTITY.PLATFORM_TOP, "ma_i8_pl_moving"},
				{ENTITY.PLATFORM_BOTTOM, "ma_i8_pl_moving1"},
				{ENTITY.LIFT, "ma_polySurface1022"}
			};

			// Uses PLATFORM_BOTTOM, PLATFORM_MIDDLE and PLATFORM_TOP; map 8 has BOTTOM and TOP but
			// no MIDDLE.
			case 9:
			return new Dictionary<ENTITY, string> {
				{ENTITY.TUMBLER_1, "ma_sw1"},
				{ENTITY.TUMBLER_2, "ma_sw2_placeholder"},
				{ENTITY.TUMBLER_3, "ma_sw3_placeholder"},

				{ENTITY.PLATFORM_BOTTOM, "ma_pl_bottom"},
				{ENTITY.PLATFORM_MIDDLE, "ma_pl_middle"},
				{ENTITY.PLATFORM_TOP, "ma_pl_top"}
			};

			// Returns an empty table, not null. A caller that only checks for null will go on and
			// then throw on the first indexer lookup, so TryGetValue or ContainsKey is needed
			// here.
			case 10:
			return new Dictionary<ENTITY, string> {
			};

			// Barriers are split into ENTER and EXIT keys for each side, instead of map 6's single
			// BARRIER_LEFT and BARRIER_RIGHT.
			case 11:
			return new Dictionary<ENTITY, string> {
				{ENTITY.TUMBLER, "ma_tumbler"},

				{ENTITY.PLATFORM_1, "ma_cr_moving_platform_01"},
				{ENTITY.PLATFORM_2, "ma_cr_moving_platform_02"},

				{ENTITY.BARRIER_LEFT_ENTER, "ma_bar_03"},
				{ENTITY.BARRIER_LEFT_EXIT, "ma_bar_04"},
				{ENTITY.BARRIER_RIGHT_ENTER, "ma_bar_02"},
				{ENTITY.BARRIER_RIGHT_EXIT, "ma_bar_01"} 
			};

			// Left and right presses, one door per side at index 0, and four rotating beams and
			// four rotating circles, numbered 1 to 4.
			case 12:
			return new Dictionary<ENTITY, string> {
				{ENTITY.PRESS_L, "ma_press"},
				{ENTITY.PRESS_R, "ma_press1"},

				{ENTITY.DOOR_L_0, "ma_tmp_polySurface1179"},
				{ENTITY.DOOR_R_0, "ma_tmp_polySurface1177"},

				{ENTITY.ROTATING_BEAM_1, "ma_pCube55"},
				{ENTITY.ROTATING_BEAM_2, "ma_pCube54"},
				{ENTITY.ROTATING_BEAM_3, "ma_pCube53"},
				{ENTITY.ROTATING_BEAM_4, "ma_pCube52"},

		        {ENTITY.ROTATING_CIRCLE_1, "ma_polySurface1183"},
				{ENTITY.ROTATING_CIRCLE_2, "ma_polySurface1184"},
				{ENTITY.ROTATING_CIRCLE_3, "ma_polySurface1185"},
				{ENTITY.ROTATING_CIRCLE_4, "ma_polySurface1186"},
			};
			// Reached for any map number outside 1 to 12; callers get null rather than an empty
			// table and must check before indexing.
			default:
		    	return null;
		}
	}

	/// <summary>
	/// Follows the same pattern as getEntityConfig: a new SOUND-to-string table per call for maps 1
	/// to 12, null otherwise. Eleven keys appear in every case: the three TIME sounds, FLATLINE,
	/// HEARTBEAT and the six UI sounds. These are the only keys a caller can read from any valid
	/// map without checking first.
	/// </summary>
	static public Dictionary<SOUND, string> getSoundConfig (int mapID) {

		// A key missing from the chosen map makes the indexer throw KeyNotFoundException; for
		// example, SOUND.FAN is listed only for map 6, so reading it from map 4's table throws.
		switch (mapID) {
			// Four values have a prefix and a slash before the sound name. That prefix is the same
			// text as map 1's TURRET_1 and TURRET_2 strings in getEntityConfig, while the plain
			// TURRET_MOVING and TURRET_FIRING keys beside them have no prefix.
			case 1:
			return new Dictionary<SOUND, string> {
				{SOUND.VENTS, "vents"},
				{SOUND.TURRET_MOVING, "turret_moving"},
				{SOUND.TURRET_FIRING, "turret_firing"},
				{SOUND.TURRET_MOVING_1, "ma__turret_up_dup_1/turret_moving_local"},
				{SOUND.TURRET_FIRING_1, "ma__turret_up_dup_1/turret_firing_local"},
				{SOUND.TURRET_MOVING_2, "ma__turret_up_dup_2/turret_moving_local"},
				{SOUND.TURRET_FIRING_2, "ma__turret_up_dup_2/turret_firing_local"},
				{SOUND.DS_DOOR_OPENNING, "ds_door_openning"},
				{SOUND.SLIDING_DOOR_OPENNING, "sliding_door_openning"},
				{SOUND.SLIDING_DOOR_CLOSING, "sliding_door_closing"},
				{SOUND.LIFT_DOOR_OPENNING, "lift_door_openning"},
				{SOUND.LIFT_DOOR_CLOSING, "lift_door_closing"},
				{SOUND.LIFT_STARTING, "lift_starting"},
				{SOUND.LIFT_MOVING, "lift_moving"},
				{SOUND.LIFT_STOPPING, "lift_stopping"},
				{SOUND.PLATFORM_1_STARTING, "platform_starting"},
				{SOUND.PLATFORM_1_MOVING, "platform_moving"},
				{SOUND.PLATFORM_1_STOPPING, "platform_stopping"},
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.MAP1_AMB_BIG_ROOM, "amb_big_room"},
				{SOUND.MAP1_AMB_HUGE_ROOM_START, "amb_map1_huge_room_start"},
				{SOUND.MAP1_AMB_HUGE_ROOM_LOOP, "amb_map1_huge_room_loop"},
				{SOUND.MAP1_AMB_INTRO, "amb_map1_intro"},
				{SOUND.MAP1_AMB_OUTRO, "amb_map1_outro"},
				{SOUND.MAP1_LAST_VENT, "map1_last_vent"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"}, 
			};

			// Some values differ from map 1 for the same key: PLATFORM_1_STARTING gives
			// platform_1_starting here but platform_starting in map 1.
			case 2:
			return new Dictionary<SOUND, string> {
				{SOUND.AMBIENT_1, "ambient_1"},
				{SOUND.AMBIENT_2, "ambient_2"},
				{SOUND.AMBIENT_3, "ambient_3"},
				{SOUND.VENTS_1, "vents_1"},
				{SOUND.VENTS_2, "vents_2"},
				{SOUND.SLIDING_DOOR_OPENNING, "sliding_door_openning"},
				{SOUND.SLIDING_DOOR_CLOSING, "sliding_door_closing"},
				{SOUND.PLATFORM_1_STARTING, "platform_1_starting"},
				{SOUND.PLATFORM_1_MOVING, "platform_1_moving"},
				{SOUND.PLATFORM_1_STOPPING, "platform_1_stopping"},
				{SOUND.MAP2_GATES, "gates_sound"},
				{SOUND.TUMBLER, "tumbler_sound"},
				{SOUND.TUMBLER_SWITCHING_OFF, "tumbler_switching_off"},
				{SOUND.TUMBLER_FINISHED, "tumbler_finished"},
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"},
			};

			// TOWER_ROTATING is listed only in this map.
			case 3:
			return new Dictionary<SOUND, string> {
				{SOUND.SLIDING_DOOR_OPENNING, "sliding_door_openning"},
				{SOUND.SLIDING_DOOR_CLOSING, "sliding_door_closing"},
				{SOUND.TUMBLER, "tumbler_sound"},
				{SOUND.TUMBLER_SWITCHING_OFF, "tumbler_switching_off"},
				{SOUND.TUMBLER_FINISHED, "tumbler_finished"},
				{SOUND.TOWER_ROTATING, "tower_rotating"},
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"}
			};

			// Has no sliding-door sounds; its doors use DOORS_L and DOORS_R instead.
			case 4:
			return new Dictionary<SOUND, string> {
				{SOUND.DOORS_L, "doors_l"},
				{SOUND.DOORS_R, "doors_r"},
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.TUMBLER, "tumbler_sound"},
				{SOUND.TUMBLER_SWITCHING_OFF, "tumbler_switching_off"},
				{SOUND.TUMBLER_FINISHED, "tumbler_finished"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"}
			};

			// Lists TUMBLER but neither TUMBLER_SWITCHING_OFF nor TUMBLER_FINISHED, which maps 2,
			// 3, 4, 6, 7 and 11 do list.
			case 5:
			return new Dictionary<SOUND, string> {
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.TUMBLER, "tumbler_sound"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"},
				{SOUND.GATES_L, "gates_l"},
				{SOUND.GATES_R, "gates_r"},
				{SOUND.VENT_L, "vent_l"},
				{SOUND.VENT_R, "vent_r"},
				{SOUND.SLIDING_DOOR_OPENNING, "sliding_door_openning"},
				{SOUND.SLIDING_DOOR_CLOSING, "sliding_door_closing"},
				{SOUND.DOOR_OPENS, "door_opens"},
				{SOUND.DOOR_CLOSES, "door_closes"}
			};

			// TUMBLER gives tumbler_switching_on here, while every other map that lists TUMBLER
			// gives tumbler_sound.
			case 6:
			return new Dictionary<SOUND, string> {
				{SOUND.TUMBLER, "tumbler_switching_on"},
				{SOUND.TUMBLER_SWITCHING_OFF, "tumbler_switching_off"},
				{SOUND.TUMBLER_FINISHED, "tumbler_finished"},
				{SOUND.PLATFORM_STARTING, "platform_starting"},
				{SOUND.PLATFORM_MOVING, "platform_moving"},
				{SOUND.PLATFORM_STOPPING, "platform_stopping"},
				{SOUND.PLATFORM_PAUSED, "platform_paused"},
				{SOUND.AMBIENT, "ambient"},
				{SOUND.BARRIER_MOVING, "barrier_moving"},
				{SOUND.FAN, "fan"},
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"}
			};

			// Uses the unnumbered PLATFORM_STARTING, PLATFORM_MOVING and PLATFORM_STOPPING keys,
			// as maps 6 and 10 do; maps 1 and 2 use the PLATFORM_1 keys instead.
			case 7:
			return new Dictionary<SOUND, string> {
				{SOUND.SLIDING_DOOR_OPENNING, "sliding_door_openning"},
				{SOUND.SLIDING_DOOR_CLOSING, "sliding_door_closing"},
				{SOUND.PLATFORM_STARTING, "platform_starting"},
				{SOUND.PLATFORM_MOVING, "platform_moving"},
				{SOUND.PLATFORM_STOPPING, "platform_stopping"},
				{SOUND.AMBIENT, "ambient"},
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.TUMBLER, "tumbler_sound"},
				{SOUND.TUMBLER_SWITCHING_OFF, "tumbler_switching_off"},
				{SOUND.TUMBLER_FINISHED, "tumbler_finished"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"}
			};

			// ELECTRIC_SHOCK is shared with map 10, and ELECTRIC_BUZZ appears only here.
			case 8:
			return new Dictionary<SOUND, string> {
				{SOUND.AMBIENT, "ambient"},
				{SOUND.LIFT_STARTING, "lift_starting"},
				{SOUND.LIFT_MOVING, "lift_moving"},
				{SOUND.LIFT_STOPPING, "lift_stopping"},
				{SOUND.SLIDING_DOOR_OPENNING, "sliding_door_openning"},
				{SOUND.SLIDING_DOOR_CLOSING, "sliding_door_closing"},
				{SOUND.ELECTRIC_SHOCK, "electric_shock"},
				{SOUND.ELECTRIC_BUZZ, "electric_buzz"},
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"}
			};

			// The ambient key is MAP10_AMBIENT under case 9, so the number in the key name does
			// not match the case label. Its value, ambient, is the same string that AMBIENT gives
			// in maps 6 to 8. The CLOCK keys appear only here.
			case 9:
			return new Dictionary<SOUND, string> {
				{SOUND.MAP10_AMBIENT, "ambient"},
				{SOUND.CLOCK_START, "clock_start"},
				{SOUND.CLOCK_LOOP, "clock_loop"},
				{SOUND.CLOCK_STOP, "clock_stop"},
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.TUMBLER, "tumbler_sound"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"},
				{SOUND.SLIDING_DOOR_OPENNING, "sliding_door_openning"},
				{SOUND.SLIDING_DOOR_CLOSING, "sliding_door_closing"},
			};

			// MAP11_AMBIENT sits under case 10, again one above the case label. ELECTRIC_SHOCK is
			// also in map 8, and the unnumbered PLATFORM sounds are also in maps 6 and 7.
			case 10:
			return new Dictionary<SOUND, string> {
				{SOUND.MAP11_AMBIENT, "ambient"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.ELECTRIC_SHOCK, "electric_shock"},
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"},
				{SOUND.SLIDING_DOOR_OPENNING, "sliding_door_openning"},
				{SOUND.SLIDING_DOOR_CLOSING, "sliding_door_closing"},
				{SOUND.PLATFORM_STARTING, "platform_starting"},
				{SOUND.PLATFORM_MOVING, "platform_moving"},
				{SOUND.PLATFORM_STOPPING, "platform_stopping"},
				{SOUND.TUMBLER, "tumbler_sound"},
			};

			// The MAP12 keys sit under case 11. MAP12_BARRIER is a separate key from map 6's
			// BARRIER_MOVING.
			case 11:
			return new Dictionary<SOUND, string> {
				{SOUND.TUMBLER, "tumbler_sound"},
				{SOUND.TUMBLER_SWITCHING_OFF, "tumbler_switching_off"},
				{SOUND.TUMBLER_FINISHED, "tumbler_finished"},
				{SOUND.MAP12_AMBIENT_ROOM_START, "ambient_room_start"},
				{SOUND.MAP12_AMBIENT_ROOM_LOOP, "ambient_room_loop"},
				{SOUND.MAP12_AMBIENT_CORRIDORS, "ambient_corridors"},
				{SOUND.MAP12_BARRIER, "barrier"},
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"}
			};

			// MAP13_AMBIENT sits under case 12. The PRESS keys map to press_start, press_loop and
			// press_stop, so PRESS_MOVING gives press_loop.
			case 12:
			return new Dictionary<SOUND, string> {
				{SOUND.TIME_STILL, "amb_time_still"},
				{SOUND.TIME_STOPPING, "amb_time_stopping"},
				{SOUND.TIME_RESUMING, "amb_time_resuming"},
				{SOUND.FLATLINE, "flatline_sound"},
				{SOUND.HEARTBEAT, "heartbeat"},
				{SOUND.TUMBLER, "tumbler_sound"},
				{SOUND.UI_TOAST_SHOW, "ui_toast_show"},
				{SOUND.UI_DIALOG_SHOW, "ui_dialog_show"},
				{SOUND.UI_ICON_PAUSE, "ui_icon_pause"},
				{SOUND.UI_ICON_PLAY, "ui_icon_play"},
				{SOUND.UI_BUTTON_OK_CLICK, "ui_button_ok_click"},
				{SOUND.UI_BUTTON_CANCEL_CLICK, "ui_button_cancel_click"},
				{SOUND.SLIDING_DOOR_OPENNING, "sliding_door_openning"},
				{SOUND.SLIDING_DOOR_CLOSING, "sliding_door_closing"},
				{SOUND.MAP13_AMBIENT, "ambient"},
				{SOUND.ALERT, "alert"},
				{SOUND.PRESS_STARTING, "press_start"},
				{SOUND.PRESS_MOVING, "press_loop"},
				{SOUND.PRESS_STOPPING, "press_stop"},
			};
			// Any map number outside 1 to 12 returns null, as in getEntityConfig.
			default:
		    	return null;
		}
	}

	/// <summary>
	/// Takes no map number: the GUI table is the same for every map and is rebuilt on each call.
	/// </summary>
	static public Dictionary<GUI, string> getGuiConfig () {
		// SLIDER_BACKGROUND, SLIDER_FILL, SLIDER_HANDLE and SLIDER_TEXT all begin with the SLIDER
		// value followed by a slash, so changing slider means changing those four values too.
		return new Dictionary<GUI, string> {
			{GUI.DIALOG_BACK, "dlg_back"}, 
			{GUI.DIALOG_RELOAD, "dlg_quit"}, 
			{GUI.BLACK_SCREEN, "black_screen"}, 
			{GUI.RED_SCREEN, "red_screen"}, 
			{GUI.ICON_ALERT, "icon_alert"},
			{GUI.ICON_BACK, "icon_back"},
			{GUI.ICON_PLAYBACK, "icon_playback"},
			{GUI.ICON_QUIT, "icon_quit"},
			{GUI.ICON_USE, "icon_use"},
			{GUI.ICON_CROUCH, "icon_crouch"},
			{GUI.ICON_LOADER, "icon_loader"},
			{GUI.LEFT_TOUCHPAD, "TouchpadLeft"},
			{GUI.RIGHT_TOUCHPAD, "TouchpadRight"},
			{GUI.TOUCHPAD_MOVE, "TouchpadMove"},
			{GUI.TOUCHPAD_ROTATE, "TouchpadRotate"},
			{GUI.STICK_CONTROL, "StickControl"},
			{GUI.ICON_SETTINGS, "icon_settings"},
			{GUI.SLIDER, "slider"},
			{GUI.SLIDER_BACKGROUND, "slider/Background"},
			{GUI.SLIDER_FILL, "slider/Fill Area/Fill"},
			{GUI.SLIDER_HANDLE, "slider/Handle Slide Area/Handle"},
			{GUI.SLIDER_TEXT, "slider/slider_text"},
		};
	}
}

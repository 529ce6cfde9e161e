/// <summary>
/// Named constants shared across the game for alerts, scene entities, GUI elements, sounds, map
/// progress and the state machines of doors, barriers, clocks, platforms and tumblers. GameUtils
/// passes SOUND, ENTITY and GUI values to Map lookups to reach audio sources, animations and UI
/// images. It keeps Game.alertType as an ALERT and stores one MAP_STATUS value per map through
/// Preferences.
/// </summary>
public enum ALERT
{
	/// <summary>
	/// Game.alertType falls back to NONE in alertOff and the crouch exit helpers, meaning no alert
	/// is pending.
	/// </summary>
	NONE, 
	/// <summary>
	/// The crouch enter helpers set CROUCH only while Game.disableTriggerEnterExit is false;
	/// crouchEnter also skips it when the player is already crouching.
	/// </summary>
	CROUCH, 
	USE, 
	MAP2_TUMBLER,
	MAP3_TUMBLER,
	MAP4_TUMBLER,
	MAP5_TUMBLER1,
	MAP5_TUMBLER2,
	MAP7_TUMBLER,
	MAP8_TUMBLER_1,
	MAP8_TUMBLER_2,
	MAP8_TUMBLER_3,
	MAP10_TUMBLER_1,
	MAP10_TUMBLER_2,
	MAP10_TUMBLER_3,
	MAP12_TUMBLER
}

public enum BARRIER
{
	LEFT_ENTER,
	LEFT_EXIT,
	RIGHT_ENTER,
	RIGHT_EXIT
}

public enum BARRIER_STATE
{
	UP,
	DOWN
}

public enum CLOCK_STATE
{
	ROTATING,
	STOPPING,
	STARTING
}

public enum DOOR_STATE
{
	OPENED, 
	CLOSED
}

/// <summary>
/// GameUtils resolves these through Map.get and takes the Animation component, so any value passed
/// to anim, animate, stop or applyAnimationSpeed needs a mapped object that has one.
/// </summary>
public enum ENTITY {
    PLATFORM,
    PLATFORM_1,
    PLATFORM_2,
    PLATFORM_3,
    PLATFORM_4,
    PLATFORM_5,
    PLATFORM_6,
    PLATFORM_7,
    PLATFORM_8,
    PLATFORM_9,
    PLATFORM_10,
    PLATFORM_11,
    PLATFORM_12,
    PLATFORM_13,
    PLATFORM_14,
    VENT1,
    VENT2,
    BR_FAN1,
    BR_FAN2,
    BR_FAN3,
    BR_FAN4,
    BR_FAN5,
    COR_FAN6,
    LIFT,
    LIFT_0,
    LIFT_1,
    LIFT_2,
    LIFT_0_DOOR_L,
    LIFT_0_DOOR_R,
    LIFT_1_DOOR_L,
    LIFT_1_DOOR_R,
    LIFT_2_DOOR_L,
    LIFT_2_DOOR_R,
    SLIDING_DOOR_0_R,
    SLIDING_DOOR_0_L,
    SLIDING_DOOR_1_R,
    SLIDING_DOOR_1_L,
    SLIDING_DOOR_2_R,
    SLIDING_DOOR_2_L,
    TURRET_1,
    TURRET_2,
    TUMBLER,
    PLATFORM_MAIN,
    PLATFORM_SIDE,
    PLATFORM_SIDE_COL,
    PLATFORM_SIDE_COL_END,
    PLATFORM_SIDE_COL_START,
    GATE1,
    GATE2,
    GATE3,
    GATE4,
    TOWER,
    PLACEHOLDER,
    SLIDING_DOOR_3_L,
    SLIDING_DOOR_3_R,
    SLIDING_DOOR_4_L,
    SLIDING_DOOR_4_R,
    CIRCLE_L,
    CIRCLE_R,
    DOOR_L_0,
    DOOR_L_1,
    DOOR_R_0,
    DOOR_R_1,
    TURRET_3,
    TURRET_4,
    TURRET_5,
    TURRET_6,
    TUMBLER_1,
    TUMBLER_2,
    BARRIER_LEFT,
    BARRIER_RIGHT,
    TURRET_LEFT,
    TURRET_RIGHT,
    TUMBLER_3,
    PLATFORM_BOTTOM,
    PLATFORM_MIDDLE,
    PLATFORM_TOP,
    BARRIER_LEFT_ENTER,
    BARRIER_LEFT_EXIT,
    BARRIER_RIGHT_ENTER,
    BARRIER_RIGHT_EXIT,
    PRESS_L,
    PRESS_R,
    ROTATING_BEAM_1,
    ROTATING_BEAM_2,
    ROTATING_BEAM_3,
    ROTATING_BEAM_4,
    ROTATING_CIRCLE_1,
    ROTATING_CIRCLE_2,
    ROTATING_CIRCLE_3,
    ROTATING_CIRCLE_4
}

/// <summary>
/// IN raises a volume or pitch and OUT lowers it; fadeSound with a target and fadeSoundEx clamp to
/// the target, or to 1 or 0, and return true once it is reached.
/// </summary>
public enum FADING {
    IN,
    OUT
}

/// <summary>
/// Map.get on these values yields objects whose UnityEngine.UI.Image the fade, icon and touchpad
/// helpers toggle; disableTouchpad acts only on TOUCHPAD_ROTATE and TOUCHPAD_MOVE.
/// </summary>
public enum GUI {
    TOAST_USE_ON_SCREEN_CONTROLS,
    TOAST_STOP_TIME,
    TOAST_RESUME_TIME,
    TOAST_CROUCH,
    TOAST_TO_BE_CONTINUED,
    TOAST_TUTORIAL_WELCOME,
    TOAST_TUTORIAL_COMPLETED,
    TOAST_FIND_THE_EXIT,
    DIALOG_QUIT,
    DIALOG_BACK,
    DIALOG_RELOAD,
    DIALOG_LOCKED,
    DIALOG_IAB_ERROR,
    BLACK_SCREEN,
    RED_SCREEN,
    ICON_ALERT,
    ICON_BACK,
    ICON_PLAYBACK,
    ICON_QUIT,
    ICON_LOADER,
    ICON_USE,
    ICON_CROUCH,
    LEFT_TOUCHPAD,
    RIGHT_TOUCHPAD,
    TOUCHPAD_MOVE,
    TOUCHPAD_ROTATE,
    STICK_CONTROL,
    SLIDER,
    SLIDER_BACKGROUND,
    SLIDER_FILL,
    SLIDER_HANDLE,
    SLIDER_TEXT,
    ICON_SETTINGS
}

/// <summary>
/// The explicit numbers matter because convertMapStatusArrayToIntArray turns each status into an
/// int with GetHashCode, which for an int enum gives its value, so LOCKED becomes -1 and FINISHED
/// becomes 1. When no map0 key exists, checkMapStatusArray seeds maps 0 to 2 as UNLOCKED and maps 3
/// to 11 as LOCKED.
/// </summary>
public enum MAP_STATUS {
    LOCKED = -1,
    UNLOCKED = 0,
    FINISHED = 1,
    UNKNOWN = 2
}

public enum PLATFORM_STATE {
    IDLE,
    MOVING_FORWARD,
    MOVING_BACKWARD,
    PAUSED,
    COLLISION
}

public enum PLATFORM_STATE_MAP12 {
    MOVE12,
    MOVE23,
    MOVE34,
    MOVE45,
    MOVE56,
    MOVE65,
    MOVE54,
    MOVE43,
    MOVE32,
    MOVE21
}

/// <summary>
/// startSounds acts only on PLAY and RESUME, and stopSounds only on PAUSE and STOP, so with other
/// values they change no more than volume.
/// </summary>
public enum PLAYBACK {
    STOP,
    PLAY,
    PAUSE,
    RESUME,
    REWIND
}

public enum PURCHASE_RESULT {
    NONE,
    PENDING,
    OK,
    FAILURE,
    FINISHED
}

/// <summary>
/// Keys of Map.soundMap; getCurrentlyPlayingSoundsEx skips any values passed to it when collecting
/// playing sources.
/// </summary>
public enum SOUND {
    AMBIENT,
    VENTS,
    SLIDING_DOOR_OPENNING,
    SLIDING_DOOR_CLOSING,
    DS_DOOR_OPENNING,
    LIFT_DOOR_OPENNING,
    LIFT_DOOR_CLOSING,
    LIFT_STARTING,
    LIFT_MOVING,
    LIFT_STOPPING,
    PLATFORM_STARTING,
    PLATFORM_MOVING,
    PLATFORM_STOPPING,
    PLATFORM_PAUSED,
    FLATLINE,
    HEARTBEAT,
    TURRET_MOVING,
    TURRET_FIRING,
    TURRET_MOVING_1,
    TURRET_MOVING_2,
    TURRET_FIRING_1,
    TURRET_FIRING_2,
    TUMBLER,
    TUMBLER_SWITCHING_ON,
    TUMBLER_SWITCHING_OFF,
    TUMBLER_FINISHED,
    TIME_STOPPING,
    TIME_STILL,
    TIME_RESUMING,
    UI_TOAST_SHOW,
    UI_DIALOG_SHOW,
    UI_ICON_PAUSE,
    UI_ICON_PLAY,
    UI_BUTTON_OK_CLICK,
    UI_BUTTON_CANCEL_CLICK,
    RELIC_THEME,
    MAP1_LAST_VENT,
    MAP1_AMB_HUGE_ROOM_START,
    MAP1_AMB_HUGE_ROOM_LOOP,
    MAP1_AMB_OUTRO,
    MAP1_AMB_INTRO,
    MAP1_AMB_BIG_ROOM,
    MAP2_GATES,
    PLATFORM_1_STARTING,
    PLATFORM_1_MOVING,
    PLATFORM_1_STOPPING,
    PLATFORM_2_STARTING,
    PLATFORM_2_MOVING,
    PLATFORM_2_STOPPING,
    VENTS_1,
    VENTS_2,
    AMBIENT_1,
    AMBIENT_2,
    AMBIENT_3,
    TOWER_ROTATING,
    DOORS_L,
    DOORS_R,
    DOOR_OPENS,
    DOOR_CLOSES,
    GATES_L,
    GATES_R,
    VENT_L,
    VENT_R,
    BARRIER_MOVING,
    FAN,
    ELECTRIC_BUZZ,
    ELECTRIC_SHOCK,
    MAP10_AMBIENT,
    CLOCK_START,
    CLOCK_LOOP,
    CLOCK_STOP,
    MAP11_AMBIENT,
    MAP12_AMBIENT_ROOM_START,
    MAP12_AMBIENT_ROOM_LOOP,
    MAP12_AMBIENT_CORRIDORS,
    MAP12_BARRIER,
    MAP13_AMBIENT,
    ALERT,
    PRESS_STARTING,
    PRESS_MOVING,
    PRESS_STOPPING
}

public enum TOUCH_EVENT {
    NONE,
    ICON_ALERT_DOWN,
    ICON_ALERT_UP,
    ICON_BACK_DOWN,
    ICON_BACK_UP,
    ICON_PLAYBACK_DOWN,
    ICON_PLAYBACK_UP,
    ICON_RELOAD_DOWN,
    ICON_QUIT_UP,
    ICON_SETTINGS_DOWN,
    ICON_SETTINGS_UP,
    TOUCHPAD_MOVE_DOWN,
    TOUCHPAD_MOVE_UP,
    TOUCHPAD_ROTATE_DOWN,
    TOUCHPAD_ROTATE_UP,
    BUTTON_OK_DOWN,
    BUTTON_CANCEL_DOWN
}

public enum TUMBLER_STATE {
    OFF,
    SWITCHING_ON,
    SWITCHING_OFF,
    ON,
    READY_TO_SWITCH_OFF
}

public enum VERSION_RESULT {
    NONE,
    PENDING,
    FULL,
    DEMO,
    FINISHED
}

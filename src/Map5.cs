using UnityEngine;

/// <summary>
/// Level 5: two paired switches. Turning one on opens its side's doors, gates and vent and closes
/// the other side's. EventHandlers writes the switch states into Config; reload and reloadTrigger
/// are static, so they survive the reload and choose the start point.
/// </summary>
public class Map5 : MonoBehaviour
{
	public static bool reload;
	public static bool reloadTrigger;

	private static readonly ENTITY[] leftSide = { ENTITY.DOOR_L_0, ENTITY.DOOR_L_1, ENTITY.GATE1, ENTITY.GATE2, ENTITY.VENT1 };
	private static readonly ENTITY[] rightSide = { ENTITY.DOOR_R_0, ENTITY.DOOR_R_1, ENTITY.GATE3, ENTITY.GATE4, ENTITY.VENT2 };

	private GameObject player;
	private GameObject reloadLocation;

	// Both sides start closed.
	private bool leftOpen;
	private bool rightOpen;

	private bool switchMoving;
	private bool switchLeft;

	void Start()
	{
		// Static fields keep their values across scene loads, so they are cleared here.
		reloadTrigger = false;
		Config.tumblerLeftState = TUMBLER_STATE.OFF;
		Config.tumblerRightState = TUMBLER_STATE.OFF;

		player = GameObject.FindGameObjectWithTag("Player");
		reloadLocation = GameObject.Find("reloadLocation");

		if (reload)
		{
			player.transform.position = reloadLocation.transform.position;
			player.transform.rotation = reloadLocation.transform.rotation;
		}
	}

	void Update()
	{
		// Set before the pause check, so dying past the checkpoint marks the reload even while
		// time is still.
		if (Game.playerFinished && reloadTrigger)
			reload = true;

		if (Game.timeState == Game.TIME.STILL)
			return;

		if (!switchMoving)
		{
			if (Config.tumblerLeftState == TUMBLER_STATE.SWITCHING_ON)
				switchOn(true);
			else if (Config.tumblerRightState == TUMBLER_STATE.SWITCHING_ON)
				switchOn(false);
		}
		else if (!GameUtils.anim(switchLeft ? ENTITY.TUMBLER_1 : ENTITY.TUMBLER_2).isPlaying)
		{
			// The sides swap once the switch clip has finished.
			moveSide(switchLeft, true);

			if (switchLeft ? rightOpen : leftOpen)
				moveSide(!switchLeft, false);

			switchMoving = false;
			setStates(switchLeft);
		}
	}

	private void switchOn(bool left)
	{
		// A switch that is already on moves nothing.
		if (left ? leftOpen : rightOpen)
		{
			setStates(left);
			return;
		}

		GameUtils.animate(left ? ENTITY.TUMBLER_1 : ENTITY.TUMBLER_2, "forward");
		GameUtils.play(SOUND.TUMBLER);

		switchLeft = left;
		switchMoving = true;
	}

	private void moveSide(bool left, bool open)
	{
		// Clip names must match the animation clips exactly as spelled.
		foreach (ENTITY entity in left ? leftSide : rightSide)
			GameUtils.animate(entity, open ? "openning" : "closing");

		GameUtils.play(open ? SOUND.DOOR_OPENS : SOUND.DOOR_CLOSES);
		GameUtils.play(left ? SOUND.GATES_L : SOUND.GATES_R);
		GameUtils.play(left ? SOUND.VENT_L : SOUND.VENT_R);

		if (left)
			leftOpen = open;
		else
			rightOpen = open;
	}

	/// <summary>
	/// The side switched on is ON and the other OFF, unless the other was pressed meanwhile: its
	/// SWITCHING_ON is kept for the next frame.
	/// </summary>
	private void setStates(bool left)
	{
		if (left)
		{
			Config.tumblerLeftState = TUMBLER_STATE.ON;
			if (Config.tumblerRightState != TUMBLER_STATE.SWITCHING_ON)
				Config.tumblerRightState = TUMBLER_STATE.OFF;
		}
		else
		{
			Config.tumblerRightState = TUMBLER_STATE.ON;
			if (Config.tumblerLeftState != TUMBLER_STATE.SWITCHING_ON)
				Config.tumblerLeftState = TUMBLER_STATE.OFF;
		}
	}
}

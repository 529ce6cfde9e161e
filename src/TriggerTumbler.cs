using UnityEngine;

/// <summary>
/// Trigger volume around a switch. Inside it the use icon is shown and Game.alertType holds this
/// switch's alert. The map's tumblerOn sets SWITCHING_ON; this then plays the switch, reports
/// SWITCHING_OFF once the clip has finished and OFF once the switching-off clip and sound are done.
/// The scene sets alert, and tumbler on maps with several switches (TUMBLER_1, TUMBLER_2, ...).
/// </summary>
public class TriggerTumbler : MonoBehaviour
{
	public TUMBLER_STATE tumblerState = TUMBLER_STATE.OFF;
	public ALERT alert;
	public ENTITY tumbler = ENTITY.TUMBLER;

	private bool inside;
	private bool switching;

	void OnTriggerEnter(Collider other)
	{
		inside = true;

		if (!Game.disableTriggerEnterExit && tumblerState == TUMBLER_STATE.OFF)
		{
			offerUse(true);
		}
	}

	void OnTriggerExit(Collider other)
	{
		inside = false;

		if (!Game.disableTriggerEnterExit)
		{
			offerUse(false);
		}
	}

	void Update()
	{
		// The switch waits while time is still, as the maps do.
		if (Game.timeState == Game.TIME.STILL)
		{
			return;
		}

		switch (tumblerState)
		{
		case TUMBLER_STATE.SWITCHING_ON:

			if (!switching)
			{
				// The alert is withdrawn until the switch is OFF again, so it cannot be used twice.
				if (Game.alertType == alert)
				{
					Game.alertType = ALERT.NONE;
				}

				GameUtils.animate(tumbler, "forward");
				GameUtils.play(SOUND.TUMBLER);
				switching = true;
			}
			else if (!GameUtils.anim(tumbler).isPlaying)
			{
				tumblerState = TUMBLER_STATE.SWITCHING_OFF;
				switching = false;
				playIfPresent(SOUND.TUMBLER_SWITCHING_OFF);
			}
			break;

		case TUMBLER_STATE.SWITCHING_OFF:

			// Map2 plays the switch back in this state, so OFF waits for that clip too.
			if (!GameUtils.anim(tumbler).isPlaying && !isPlaying(SOUND.TUMBLER_SWITCHING_OFF))
			{
				tumblerState = TUMBLER_STATE.OFF;
				playIfPresent(SOUND.TUMBLER_FINISHED);

				if (inside && !Game.disableTriggerEnterExit)
				{
					offerUse(true);
				}
			}
			break;
		}
	}

	private void offerUse(bool flag)
	{
		GameUtils.icon(GUI.ICON_USE, flag);
		Game.alertType = flag ? alert : ALERT.NONE;
	}

	private void playIfPresent(SOUND sound)
	{
		if (Map.soundMap.ContainsKey(sound))
		{
			GameUtils.play(sound);
		}
	}

	private bool isPlaying(SOUND sound)
	{
		return Map.soundMap.ContainsKey(sound) && GameUtils.snd(sound).isPlaying;
	}
}

/*
 * Drives scenes 1 to 5 through a Play session. Each test loads a map and feeds trigger, touch and
 * wait commands to play.run. It then checks the printed log lines, the player's transform and
 * static game fields. play.mark records a point in the log, and later printed checks that pass it
 * are tied to what happened after that point. Tests that set static reload flags clear them in
 * finally blocks, so the next test does not start with them set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scenes 1 to 5: each map's main mechanic through its scripts and the host's scene.</summary>
public class MapTests1
{
	/// <summary>
	/// The tagged object is looked up on every call, and tests move the player by writing to this
	/// transform.
	/// </summary>
	private static Transform player() { return GameObject.FindGameObjectWithTag("Player").transform; }

	/// <summary>The player steps into the turret's beam, 5 m in front of it.</summary>
	private static void intoBeam(ENTITY turret)
	{
		var t = Map.get(turret).transform;
		// This uses the turret's facing, so a turret at the origin facing +Z puts the player at
		// (0, 0, 5).
		player().position = t.position + t.forward * 5;
	}

	[Fact]
	public void tutorialPlatformCarriesThePlayerWhileHeIsInTheRoomAndLetsHimOff()
	{
		using (var play = new Play())
		{
			play.map(1);
			int m = play.mark();
			// The player passes into both triggers and stays 3 s, long enough for the start sound
			// and the move animation to be printed.
			play.run("enter Trigger777642859", "enter Trigger777642917", "wait 3");
			Assert.True(play.printed("sound: platform_starting started", m));
			Assert.True(play.printed("animation: ma__polySurface1020_dup_1 moving_fwd", m));
			// While he rides, the player is parented to the platform so that he moves with it.
			Assert.Same(Map.get(ENTITY.PLATFORM).transform, player().parent);

			// Leaving both triggers must unparent the player. The 6 s wait after a fresh mark then
			// shows the platform does not start again.
			play.run("exit Trigger777642917", "exit Trigger777642859");
			Assert.Null(player().parent);
			m = play.mark();
			play.run("wait 6");
			Assert.False(play.printed("sound: platform_starting started", m));
		}
	}

	[Fact]
	public void tutorialLiftSavesTheTutorialFinished()
	{
		using (var play = new Play())
		{
			play.map(1);
			// Three seconds in the first trigger, then a move into the lift trigger, must play the
			// lift animation and door sound and also store the tutorial as finished in
			// Preferences.
			play.run("enter Trigger777642919", "wait 3", "exit Trigger777642919", "enter Trigger777642920", "wait 1");
			Assert.True(play.printed("animation: ma__polySurface1022_dup_1 lifting_up"));
			Assert.True(play.printed("sound: lift_door_openning started"));
			Assert.True(Preferences.isTutorialFinished());
		}
	}

	[Fact]
	public void tutorialTurretsWakeOnlyAfterACheckpointReloadAndFireAtThePlayerInTheirBeam()
	{
		using (var play = new Play())
		{
			try
			{
				play.map(1);
				// In the first pass no reload has happened yet. Two seconds in turret 1's beam and
				// then crossing Trigger777642860 must not make it fire.
				intoBeam(ENTITY.TURRET_1);
				play.run("wait 2");
				player().position = Vector3.zero;
				play.run("enter Trigger777642860");
				Assert.False(play.printed("sound: turret_firing started"));

				// Full damage kills the player. After 12 s he must stand at reloadLocation1, which
				// shows the checkpoint reload ran.
				Player.damage = Player.maxDamage;
				play.run("wait 12");
				Assert.Equal(GameObject.Find("reloadLocation1").transform.position, player().position);
				int m = play.mark();
				// After the reload, stepping into the same beam makes the turret fire within a
				// second.
				intoBeam(ENTITY.TURRET_1);
				play.run("wait 1");
				Assert.True(play.printed("sound: turret_firing started", m));
				play.run("wait 4");
				// Four seconds later turret 2's disabled flag still reads false.
				Assert.False(Map.get(ENTITY.TURRET_2).GetComponent<Config>().turretDisabledFlag);
			}
			finally { Map1.reload1 = false; }
		}
	}

	[Fact]
	public void tutorialDoorsThatATimeStopLeftShutAreNotClosedAgainOnResume()
	{
		using (var play = new Play())
		{
			play.map(1);
			// With the limit set to 2, the 2.2 s wait after the first playback press runs past it
			// before the second press.
			Game.swapTimeLimit = 2;
			var blocker = GameObject.Find("cs_door_collider").transform;
			// This is the height of the door's blocking collider before the time stop. It must be
			// unchanged at the end, and no open or close animation may be printed.
			float y = blocker.position.y;
			play.run("enter Trigger777642888", "wait 1", "press icon_playback", "release icon_playback", "wait 2.2");
			play.run("press icon_playback", "release icon_playback", "wait 6");
			Assert.False(play.printed("animation: " + Map.get(ENTITY.SLIDING_DOOR_2_R).name + " openning"));
			Assert.False(play.printed("animation: " + Map.get(ENTITY.SLIDING_DOOR_2_R).name + " closing"));
			Assert.Equal(y, blocker.position.y);
		}
	}

	[Fact]
	public void map2SwitchSendsThePlatformOutAndBackThroughTheGates()
	{
		using (var play = new Play())
		{
			play.map(2);
			play.run("wait 6");
			Assert.True(play.printed("on screen: toast_find_the_exit"));
			play.run("enter tumbler_trigger", "press icon_use", "wait 25");
			// These are the expected lines, in order. IndexOf gives each one's first position in
			// the log, or -1 if it is missing.
			var order = new[]
			{
				"animation: ma_pl1 forward", "sound: platform_1_starting started",
				"animation: ma_gates_gates_1 openning", "animation: ma_gates_gates_4 openning",
				"animation: ma_pl1 backward", "sound: platform_1_stopping started",
				"animation: ma_gates_gates_1 closing", "animation: ma_gates_gates_2 closing",
				"animation: ma_gates_gates_3 closing", "animation: ma_gates_gates_4 closing",
			}.Select(l => play.lines.IndexOf(l)).ToList();
			Assert.DoesNotContain(-1, order);
			// The list must equal its sorted copy. Distinct lines never share an index, so this
			// means they first appeared strictly in this order.
			Assert.Equal(order.OrderBy(i => i), order);
		}
	}

	[Fact]
	public void map3SwitchTurnsTheTowerAfterASecondAndDoorsFollowThePlayer()
	{
		using (var play = new Play())
		{
			play.map(3);
			// The 0.9 s and 0.3 s waits bracket the delay: the tower must start between 0.9 and
			// 1.2 s after the press.
			play.run("enter tumbler_trigger", "press icon_use", "wait 0.9");
			Assert.False(play.printed("animation: ma_tower rotating"));
			play.run("wait 0.3");
			Assert.True(play.printed("animation: ma_tower rotating"));

			// The door opens between 0.5 and 1.5 s after entering and closes within 1.5 s of
			// leaving. doorOpened[1] then reads false.
			play.run("enter door_trigger_1", "wait 0.5");
			Assert.False(play.printed("sound: sliding_door_openning started"));
			play.run("wait 1");
			Assert.True(play.printed("animation: ma_doors_group41_polySurface84 openning"));
			play.run("exit door_trigger_1", "wait 1.5");
			Assert.True(play.printed("animation: ma_doors_group41_polySurface84 closing"));
			Assert.False(Config.doorOpened[1]);
		}
	}

	[Fact]
	public void map3SwitchPressedBeforeAReloadDoesNotTurnTheTowerAfterIt()
	{
		using (var play = new Play())
		{
			play.map(3);
			play.run("enter tumbler_trigger", "press icon_use");
			// Loading map 3 again right after the press must not let the pending tower turn go
			// ahead.
			play.map(3);
			Assert.False(play.printed("animation: ma_tower rotating"));
		}
	}

	[Fact]
	public void map4SwitchSwapsTheDoorPairs()
	{
		using (var play = Play.bought(4))
		{
			var state = Map.get(ENTITY.DOOR_L_0).GetComponent<DoorActivator>();
			play.run("enter tumbler_trigger", "press icon_use", "wait 4");
			Assert.True(play.printed("animation: ma_doors_polySurface183 closing"));
			Assert.True(play.printed("animation: ma_doors_polySurface1412 openning"));
			// DOOR_L_0's state reads CLOSED after one press and OPENED after the second, while the
			// two door animations swap each time.
			Assert.Equal(DOOR_STATE.CLOSED, state.doorState);
			int m = play.mark();
			play.run("press icon_use", "wait 4");
			Assert.True(play.printed("animation: ma_doors_polySurface183 openning", m));
			Assert.True(play.printed("animation: ma_doors_polySurface1412 closing", m));
			Assert.Equal(DOOR_STATE.OPENED, state.doorState);
		}
	}

	[Fact]
	public void map5SwitchesOpenOneSideAndCloseTheOther()
	{
		using (var play = Play.bought(5))
		{
			// Leaving the first switch's trigger means the second press acts only on tumbler 2.
			play.run("enter tumbler_trigger_1", "press icon_use", "wait 3", "exit tumbler_trigger_1");
			Assert.True(play.printed("animation: ma_bake_in_box_polySurface63_dup_1 openning"));
			int m = play.mark();
			play.run("enter tumbler_trigger_2", "press icon_use", "wait 3");
			Assert.True(play.printed("animation: ma_bake_in_box_polySurface62_dup_1 openning", m));
			Assert.True(play.printed("animation: ma_bake_in_box_polySurface63_dup_1 closing", m));
			// After both presses the right tumbler reads ON and the left reads OFF.
			Assert.Equal(TUMBLER_STATE.ON, Config.tumblerRightState);
			Assert.Equal(TUMBLER_STATE.OFF, Config.tumblerLeftState);
		}
	}

	[Fact]
	public void map5TriggersCloseTheDoorOnceWakeTurretsAndSetTheCheckpoint()
	{
		using (var play = Play.bought(5))
		{
			try
			{
				// The door trigger is entered twice with a second in between. Assert.Single over
				// the whole log proves the closing sound played once.
				play.run("enter Trigger510362966", "exit Trigger510362966", "wait 1", "enter Trigger510362966", "wait 1");
				Assert.Single(play.lines, "sound: sliding_door_closing started");

				// Turret 4 stays silent with the player in its beam until Trigger510362965 is
				// entered.
				intoBeam(ENTITY.TURRET_4);
				play.run("wait 1");
				Assert.False(play.printed("sound: turret_firing started"));
				play.run("enter Trigger510362965", "wait 1");
				Assert.True(play.printed("sound: turret_firing started"));

				// Crossing Trigger510362970 sets the checkpoint, so a death then reloads the
				// player at reloadLocation.
				play.run("enter Trigger510362970");
				Player.damage = Player.maxDamage;
				play.run("wait 12");
				Assert.Equal(GameObject.Find("reloadLocation").transform.position, player().position);
			}
			finally { Map5.reload = false; }
		}
	}
}

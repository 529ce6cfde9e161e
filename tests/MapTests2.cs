/*
 * Exercises maps 7 to 13 and the turret, trigger, lightning and placeholder behaviours they share.
 * Some tests use scripted Play commands and some use objects built in code. part creates bare
 * objects at a local position, laserTurret assembles a turret from parts, and drawAsideAndLeave
 * walks the player past a turret for the yaw tests. Checks read audio sources, animation clip
 * states, transforms and static game fields directly, besides the printed log. turned gives signed
 * yaw differences, so the angle checks hold across the 0/360 wrap.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

/// <summary>Maps 7 to 13 (scenes 6 to 12) through their real scripts, and the behaviours they share.</summary>
public class MapTests2
{
	private static T find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	/// <summary>
	/// Each SOUND resolves to one object, and its AudioSource is returned so that tests read the
	/// live isPlaying, loop and volume.
	/// </summary>
	private static AudioSource snd(SOUND s) { return Map.get(s).GetComponent<AudioSource>(); }
	/// <summary>
	/// This gives the signed shortest turn in [-180, 180). From 350 to 10: (20 + 540) % 360 - 180 =
	/// 20, and from 10 to 350: 880 % 360 - 180 = -20.
	/// </summary>
	private static float turned(float from, float to) { return (to - from + 540) % 360 - 180; }
	private static Collider player() { return GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>(); }

	[Fact]
	public void map7TurretsFindAndFireAtThePlayerWhoWalksIntoTheirBeams()
	{
		using (var play = Play.bought(6))
		{
			// The two turrets are found by name. Neither tracer emits after a 2 s wait.
			var turrets = new[] { "ma_turret_m71", "ma_turret_m72" }.Select(n => GameObject.Find(n).transform).ToArray();
			play.run("wait 2");
			Assert.All(turrets, t => Assert.False(t.Find("tracer_prefab").GetComponent<ParticleSystem>().enableEmission));
			// Within 0.5 s of the swipe, both tracers emit and both firing sounds play, while
			// their line renderers are off.
			play.run("swipe 200 600 200 0", "wait 0.5");
			Assert.All(turrets, t =>
			{
				Assert.True(t.Find("tracer_prefab").GetComponent<ParticleSystem>().enableEmission);
				Assert.True(t.Find("turret_firing").GetComponent<AudioSource>().isPlaying);
				Assert.False(t.Find("line_renderer_prefab").GetComponent<LineRenderer>().enabled);
			});
		}
	}

	/// <summary>
	/// The player walks into the turret's beam, then 30 degrees to its left, then goes up out of
	/// reach while a wall blocks the beam; waits, and gives back the yaw that the turret started at.
	/// </summary>
	private static float drawAsideAndLeave(Play play, Transform turret, string wait)
	{
		// This is the yaw before the player appears, and it is the value returned for comparison.
		float start = turret.eulerAngles.y;
		player().transform.position = turret.position + turret.forward * 5;
		play.run("wait 0.5");
		// The new heading is the start yaw minus 30, measured from world forward. A start of 90
		// puts the player 5 m out along yaw 60.
		player().transform.position = turret.position + Quaternion.Euler(0, start - 30, 0) * Vector3.forward * 5;
		play.run("wait 1");
		// Lifting the player 100 m and placing a collider 10 m ahead of the turret leaves it
		// nothing to track during the final wait.
		player().transform.position += Vector3.up * 100;
		part("wall", null, turret.position + turret.forward * 10).AddComponent<Collider>();
		play.run(wait);
		return start;
	}

	[Fact]
	public void turretsThatLoseThePlayerEaseBackToTheYawTheyStartedAt()
	{
		using (var play = Play.bought(3))
		{
			// This picks the first scene turret with a BaseTurretScript whose yaw is above 40.
			var turret = Engine.SceneObjects().First(o => o.GetComponent<BaseTurretScript>() != null && o.transform.eulerAngles.y > 40).transform;
			float start = drawAsideAndLeave(play, turret, "wait 6");
			// The turret must end within one degree of its starting yaw, whichever way it turned.
			Assert.InRange(turned(start, turret.eulerAngles.y), -1, 1);
		}
		using (var play = Play.bought(6))
		{
			var turret = Map.get(ENTITY.TURRET_RIGHT).transform;
			float start = drawAsideAndLeave(play, turret, "wait 8");
			Assert.InRange(turned(start, turret.eulerAngles.y), -1, 1);
		}
		using (var play = new Play())
		{
			play.map(1);
			// The built laser at yaw 250 gets only the tracking script. It must come back within
			// 0.1 degrees, with its line renderer on again.
			var laser = laserTurret(250);
			laser.AddComponent<Script26849992>();
			float start = drawAsideAndLeave(play, laser.transform, "wait 10");
			Assert.InRange(turned(start, laser.transform.eulerAngles.y), -0.1f, 0.1f);
			Assert.True(laser.GetComponent<LineRenderer>().enabled);
		}
	}

	[Fact]
	public void map7SwitchSwapsTheBarriersAndABarrierTurnsThePlatformBack()
	{
		using (var play = Play.bought(6))
		{
			play.run("enter tumbler_trigger", "press icon_use", "wait 2.5");
			Assert.Contains("animation: ma_bar_l_m7 moving_up", play.lines);
			Assert.Contains("animation: ma_bar_r_m7 moving_down", play.lines);
			Assert.True(play.printed("sound: barrier_moving started"));

			// The player rides the platform; a barrier (tag m7) in its way stops it and sends it back.
			var platform = GameObject.Find("ma_platform_m71");
			play.run("enter ma_platform_m71_trigger", "wait 5");
			Assert.Same(platform.transform, player().transform.parent);
			// at is how far through the forward clip the ridden platform is, and it must be more
			// than 2 s.
			float at = platform.GetComponent<Animation>()["moving_forward"].time;
			Assert.True(at > 2);
			// EnterTrigger with the barrier's collider makes the barrier meet the platform trigger
			// directly.
			Engine.EnterTrigger(GameObject.Find("ma_platform_m71_trigger"), GameObject.Find("ma_bar_l_m7").GetComponent<Collider>());
			play.run("wait 0.5");
			Assert.True(snd(SOUND.PLATFORM_PAUSED).isPlaying);
			play.run("wait 2");
			var back = platform.GetComponent<Animation>()["moving_backward"];
			// The backward clip must sit near 10 - at, from 0.5 s before to 1 s after. For
			// example, at = 4 allows 5.5 to 7 s.
			Assert.True(back.enabled && back.time > 10 - at - 0.5f && back.time < 10 - at + 1);
		}
	}

	[Fact]
	public void map7PlatformKeepsMovingWhenThePlayerStepsBackOnDuringItsSlowdown()
	{
		using (var play = Play.bought(6))
		{
			var platform = find<PlatformScriptMap7>("ma_platform_m71");
			// The player leaves after 3 s and steps back on 0.5 s later. After 2.5 s more, the
			// state is still forward at speed 1.
			play.run("enter ma_platform_m71_trigger", "wait 3", "exit ma_platform_m71_trigger", "wait 0.5");
			play.run("enter ma_platform_m71_trigger", "wait 2.5");
			Assert.Equal(PLATFORM_STATE.MOVING_FORWARD, platform.state);
			Assert.Equal(1f, platform.GetComponent<Animation>()["moving_forward"].speed);
		}
	}

	[Fact]
	public void map7PausedPlatformResumesFromItsStopTimeOnceRidden()
	{
		using (var play = Play.bought(6))
		{
			var clip = find<Animation>("ma_platform_m74")["moving_forward"];
			play.run("wait 3");
			// With no rider the clip holds at 4 s. Riding 3 s advances it to between 4 and 6, and
			// leaving sets its speed to 0.
			Assert.Equal(4f, clip.time);
			play.run("enter ma_platform_m74_trigger", "wait 3");
			Assert.True(clip.enabled && clip.time > 4 && clip.time < 6);
			play.run("exit ma_platform_m74_trigger", "wait 3");
			Assert.Equal(0f, clip.speed);
		}
	}

	[Fact]
	public void map8SwitchTurnsItsTurretAfterTheSweepAndPlatformsShuttle()
	{
		using (var play = Play.bought(7))
		{
			play.run("wait 2");
			Assert.True(play.printed("animation: ma_pl_moving2_pl_dup_2 moving_forward"));
			play.run("enter tumbler_trigger_2", "press icon_use", "wait 8");
			// Only the turret tied to switch 2 plays goto_turned; the other one does not.
			Assert.True(play.printed("animation: ma_pl_moving3_tur_dup_1 goto_turned"));
			Assert.False(play.printed("animation: ma_pl_moving2_tur_dup_2 goto_turned"));
			play.run("enter ma_pl_moving4_plz_trigger");
			// Entering the platform's trigger parents the player to ma_pl_moving4_plz.
			Assert.Equal("ma_pl_moving4_plz", player().transform.parent.name);
		}
	}

	[Fact]
	public void map9FallingTriggerKillsOnlyAfterTheTopTrigger()
	{
		using (var play = Play.bought(8))
		{
			play.run("enter lift_trigger");
			Assert.Equal("ma_polySurface1022", player().transform.parent.name);
			// The falling trigger alone, even left again and followed by 1 s, does not finish the
			// player.
			play.run("enter falling_trigger", "exit falling_trigger", "wait 1");
			Assert.False(Game.playerFinished);
			// Once the top trigger has been entered, the falling trigger finishes the player
			// within 0.5 s and the flatline sound plays.
			play.run("enter top_falling_trigger", "enter falling_trigger", "wait 0.5");
			Assert.True(Game.playerFinished);
			Assert.True(snd(SOUND.FLATLINE).isPlaying);
		}
	}

	[Fact]
	public void map10SwitchReversesTheClockPlatformsAndTheRiderTurnsWithThem()
	{
		using (var play = Play.bought(9))
		{
			var rider = player().transform;
			play.run("enter ma_pl_top_trigger");
			float before = rider.eulerAngles.y;
			play.run("wait 1");
			// A turn beyond -30 degrees in one second, and later beyond +30, shows the switch
			// reversed the rider's direction.
			Assert.True(turned(before, rider.eulerAngles.y) < -30);
			play.run("enter tumbler_trigger_3", "press icon_use", "wait 5");
			Assert.True(play.printed("animation: ma_pl_middle stopping_forward"));
			Assert.True(play.printed("animation: ma_pl_bottom rotating_backward"));
			Assert.True(snd(SOUND.CLOCK_LOOP).isPlaying);
			before = rider.eulerAngles.y;
			play.run("wait 1");
			Assert.True(turned(before, rider.eulerAngles.y) > 30);
			// A drop trigger holds the turning for five seconds.
			play.run("enter Trigger89808527", "wait 0.1");
			before = rider.eulerAngles.y;
			play.run("wait 4");
			// Exact equality holds only if the rider did not turn at all during the 4 s. By 6 s
			// the turning has resumed.
			Assert.Equal(before, rider.eulerAngles.y);
			play.run("wait 2");
			Assert.NotEqual(before, rider.eulerAngles.y);
		}
	}

	[Fact]
	public void map11AmbientFadesInOnEntry()
	{
		using (var play = Play.bought(10))
		{
			var ambient = snd(SOUND.MAP11_AMBIENT);
			play.run("enter Trigger510201021", "wait 1");
			// A volume between 0.2 and 0.5 after 1 s means the fade is under way, and it reaches 1
			// by 4 s.
			Assert.True(ambient.isPlaying && ambient.loop && ambient.volume > 0.2f && ambient.volume < 0.5f);
			play.run("wait 3");
			Assert.Equal(1f, ambient.volume);
			// Showing a toast must also play the toast sound.
			GameUtils.toast(GUI.TOAST_FIND_THE_EXIT, 1, TOUCH_EVENT.NONE, true);
			Assert.True(snd(SOUND.UI_TOAST_SHOW).isPlaying);
		}
	}

	[Fact]
	public void map12CorridorCrossfadesWithTheRoomLoop()
	{
		using (var play = Play.bought(11))
		{
			var corridors = snd(SOUND.MAP12_AMBIENT_CORRIDORS);
			var room = snd(SOUND.MAP12_AMBIENT_ROOM_LOOP);
			play.run("enter TriggerCorridorMusic", "wait 3");
			Assert.True(corridors.isPlaying && corridors.loop);
			// Inside the corridor zone the corridor loop is at full volume and the room loop is
			// silent. After leaving, the two swap.
			Assert.Equal(1f, corridors.volume);
			Assert.Equal(0f, room.volume);
			play.run("exit TriggerCorridorMusic", "wait 3");
			Assert.False(corridors.isPlaying);
			Assert.Equal(1f, room.volume);
		}
	}

	[Fact]
	public void map12SwitchTogglesTheBarriersUnlessAPlatformBlocksOne()
	{
		using (var play = Play.bought(11))
		{
			var map = find<Map12>("game");
			var platform = GameObject.Find("ma_cr_moving_platform_01").GetComponent<Collider>();
			// Left enter starts up: its guard cannot hold a platform, while left exit's (down) can.
			foreach (var name in new[] { "ct_left_trigger12_z1", "ct_left_trigger12_x1", "ct_left_trigger12_z3", "ct_left_trigger12_x3" })
				Engine.EnterTrigger(GameObject.Find(name), platform);
			play.run("wait 0.1");
			// Only the exit guard (x3) is holding the platform; the enter guard (x1) is not
			// activated.
			Assert.False(find<TriggerX>("ct_left_trigger12_x1").activated);
			Assert.True(find<TriggerX>("ct_left_trigger12_x3").activated);

			play.run("enter tumbler_trigger", "press icon_use", "wait 6");
			Assert.True(play.printed("sound: barrier started"));
			// The barrier sound plays, but ma_bar_03 stays put while x3 holds the platform. It
			// moves only after the platform leaves x3.
			Assert.False(play.printed("animation: ma_bar_03 moving_down"));
			Engine.ExitTrigger(GameObject.Find("ct_left_trigger12_x3"), platform);
			play.run("wait 2");
			Assert.True(play.printed("animation: ma_bar_03 moving_down"));
			Assert.True(play.printed("animation: ma_bar_04 moving_up"));
			// These are the four barrier states after the toggle, read from Map12.
			Assert.Equal(new[] { BARRIER_STATE.DOWN, BARRIER_STATE.UP, BARRIER_STATE.DOWN, BARRIER_STATE.UP }, map.barrierStates);

			// After entering the room trigger, the start sound must end and the looping room
			// ambient take over.
			play.run("enter Trigger510201985", "wait 2.5");
			Assert.True(play.printed("sound: ambient_room_start ended"));
			Assert.True(snd(SOUND.MAP12_AMBIENT_ROOM_LOOP).isPlaying && snd(SOUND.MAP12_AMBIENT_ROOM_LOOP).loop);
		}
	}

	[Fact]
	public void map13FinalSequenceEndsInTheMenuWithTheMapFinished()
	{
		using (var play = Play.bought(12))
		{
			GameUtils.checkMapStatusArray(); // as the menu did before: maps 4 to 12 locked
			play.run("enter final_trigger", "wait 20");
			string[] order = { "sound: alert started", "animation: ma_tmp_polySurface1179 closing", "animation: ma_press animation",
				"sound: press_loop started", "icon on: black_screen", "sound: press_stop started", "on screen: toast_to_be_continued", "scene: menu" };
			// As in the map 2 test, every line must be present, and their first appearances must
			// follow this order.
			var indices = order.Select(l => play.lines.IndexOf(l)).ToArray();
			Assert.DoesNotContain(-1, indices);
			Assert.Equal(indices.OrderBy(i => i), indices);
			// The status stored in Preferences slot 11 must read FINISHED once the menu loads.
			Assert.Equal(MAP_STATUS.FINISHED, Preferences.get(11));
		}
	}

	private static GameObject part(string name, GameObject parent, Vector3 at)
	{
		var go = new GameObject(name);
		// The parent is set before the local position, so the offset is relative to it. With no
		// parent, the local position is the world position.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = at;
		return go;
	}

	/// <summary>A laser turret 10 m behind the player, at the given yaw, with its beam ends and tracer.</summary>
	private static GameObject laserTurret(float yaw)
	{
		// The turret stands at (0, 1, -10). Its z_start and z_end children lie 0.5 and 30 m along
		// its local forward, and a tracer particle child sits at its centre.
		var laser = part("laser", null, new Vector3(0, 1, -10));
		laser.transform.eulerAngles = new Vector3(0, yaw, 0);
		laser.AddComponent<Config>();
		laser.AddComponent<Animation>();
		laser.AddComponent<LineRenderer>();
		part("z_start", laser, new Vector3(0, 0, 0.5f));
		part("z_end", laser, new Vector3(0, 0, 30));
		part("tracer", laser, Vector3.zero).AddComponent<ParticleSystem>();
		return laser;
	}

	[Fact]
	public void laserTurretWaitsOutItsStartDelayThenFiresAtThePlayerInItsBeam()
	{
		using (var play = new Play())
		{
			play.map(1);
			var laser = laserTurret(0);
			var tracer = laser.transform.Find("tracer").GetComponent<ParticleSystem>();
			// Both scripts go on the built turret. No fire after 3.5 s but fire by 4.5 s bounds
			// the start delay.
			laser.AddComponent<Script1228101542>();
			laser.AddComponent<Script26849992>();
			play.run("wait 3.5");
			Assert.False(tracer.enableEmission || snd(SOUND.TURRET_FIRING).isPlaying);
			play.run("wait 1");
			Assert.True(tracer.enableEmission && snd(SOUND.TURRET_FIRING).isPlaying);
			Assert.False(laser.GetComponent<LineRenderer>().enabled);
		}
	}

	[Fact]
	public void ridingTriggersCarryThePlayerWithTheirParent()
	{
		using (var play = Play.bought(9))
		{
			foreach (var type in new[] { typeof(Trigger1263386433), typeof(Trigger1363607724), typeof(Trigger1363607725) })
			{
				// Each type gets a fresh carrier, with the trigger volume named after the type so
				// the enter and exit commands reach it by that name.
				var carrier = part("carrier", null, Vector3.zero);
				var volume = part(type.Name, carrier, Vector3.zero);
				volume.AddComponent<Collider>().isTrigger = true;
				volume.AddComponent(type);
				play.run("enter " + type.Name);
				Assert.Same(carrier.transform, player().transform.parent);
				play.run("exit " + type.Name);
				Assert.Null(player().transform.parent);
			}
		}
	}

	[Fact]
	public void insideTrigger1780113617CrouchAndSwitchZonesAreHeld()
	{
		using (var play = Play.bought(6))
		{
			play.run("enter Trigger1780113617", "enter Trigger510362967", "enter tumbler_trigger");
			// While inside Trigger1780113617, entering the crouch zone and the switch trigger
			// leaves both icons hidden and the alert at NONE.
			Assert.False(Map.get(GUI.ICON_ALERT).GetComponent<UnityEngine.UI.Image>().enabled);
			Assert.False(Map.get(GUI.ICON_USE).GetComponent<UnityEngine.UI.Image>().enabled);
			Assert.Equal(ALERT.NONE, Game.alertType);
			// After leaving the holding trigger, the crouch zone is left and entered again. That
			// new entry shows the icon and sets the alert to CROUCH.
			play.run("exit Trigger1780113617", "exit Trigger510362967", "enter Trigger510362967");
			Assert.True(Map.get(GUI.ICON_ALERT).GetComponent<UnityEngine.UI.Image>().enabled);
			Assert.Equal(ALERT.CROUCH, Game.alertType);
		}
	}

	[Fact]
	public void lightningRedrawsWhileTimeRunsAndFreezesWhileItIsStill()
	{
		using (var play = Play.bought(6))
		{
			var bolt = part("bolt", null, Vector3.zero);
			var fx = bolt.AddComponent<LightningFX>();
			fx.Duration = 100;
			fx.EndPoint = part("end", null, new Vector3(0, 0, 10)).transform;
			var line = bolt.GetComponent<LineRenderer>();
			play.run("wait 0.5");
			// Positions sampled 0.5 s apart must differ while time runs. Once playback has made
			// time STILL, a copy taken then must match 2 s later.
			var shape = line.positions.ToArray();
			play.run("wait 0.5");
			Assert.NotEqual(shape, line.positions);
			play.run("press icon_playback", "release icon_playback", "wait 6");
			Assert.Equal(Game.TIME.STILL, Game.timeState);
			shape = line.positions.ToArray();
			play.run("wait 2");
			Assert.Equal(shape, line.positions);

			// The generator spawns one batch aimed at its end point; the maker two bolts a frame.
			var generator = part("generator", null, Vector3.zero).AddComponent<LightningGenerator>();
			generator.LightningPrefab = fx;
			generator.EndPoint = fx.EndPoint.gameObject;
			play.run("wait 0.5");
			// This count includes the hand-built bolt, since it shares the same end point.
			Assert.Equal(6, Engine.SceneObjects().Count(o => o.GetComponent<LightningFX>() != null && o.GetComponent<LightningFX>().EndPoint == fx.EndPoint));
			part("zeus", null, Vector3.zero).AddComponent<GreatZeuslightingmaker>().Lightningpref = fx;
			play.run("wait 0.1");
			// This count includes every earlier bolt, with those the maker added during the 0.1 s.
			Assert.Equal(12, Engine.SceneObjects().Count(o => o.GetComponent<LightningFX>() != null));
		}
	}

	[Fact]
	public void testBehavioursDressAndParentTheArtPlaceholders()
	{
		using (var play = Play.bought(6))
		{
			part("test1", null, Vector3.zero).AddComponent<Test1>();
			part("test2", null, Vector3.zero).AddComponent<TestBehavior2>();
			play.run("wait 0.1");
			// Single requires exactly one object whose name starts with Test1_mesh, and it must
			// carry the diffuse and lightmap textures.
			var model = Engine.SceneObjects().Single(o => o.name.StartsWith("Test1_mesh"));
			Assert.Equal("Test1_diffuse_texture", model.GetComponent<Renderer>().sharedMaterial.mainTexture.name);
			Assert.Equal("Test1_lightmap_texture", model.GetComponent<Renderer>().sharedMaterial.GetTexture("unity_Lightmap").name);
			var cube2 = Engine.SceneObjects().Single(o => o.name.StartsWith("cube2"));
			// TestBehavior2 must leave cube2 parented under an object whose name starts with
			// cube1.
			Assert.StartsWith("cube1", cube2.transform.parent.name);
		}
	}
}

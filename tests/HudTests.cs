/*
 * Plays whole maps through Play with scripted input steps (press, release, tap, slide, swipe,
 * enter or exit a trigger, wait) and checks the HUD icons, dialogs, time control, sensitivity
 * settings, toasts, death and reload, and map completion. Each test opens its own Play in a using
 * block, loads a map with play.map, then alternates run calls with assertions. The checks read the
 * reported lines in play.lines, either anywhere or from an index on, as well as static state such
 * as Game.timeState, Time.timeScale and Preferences. Tests that set static flags, such as
 * Map1.reload1, Map3.reload or the bought answer, leave them in static fields, which keep their
 * values unless something resets them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>The in-game HUD, time control, settings, alerts, death and reload, and map completion.</summary>
public class HudTests
{
	// Game.OnGUI's dialog buttons: okRect and cancelRect under the matrix that centres the dialog.
	const string ok = "tap 408 476", cancel = "tap 713 476";

	/// <summary>
	/// The named object must be active in the hierarchy, since GameObject.Find returns null
	/// otherwise; the result is the Image's enabled flag only.
	/// </summary>
	static bool shown(string name) { return GameObject.Find(name).GetComponent<Image>().enabled; }

	[Fact]
	public void mapStartFadesInTheHudWithTheSavedSensitivity()
	{
		using (var play = new Play())
		{
			// Saved before the map loads, so the values checked below are the ones the map reads
			// at start: 0.7 gives sensitivityX 1.4, twice the value, and 0.7 for the other three
			// and for the slider.
			Preferences.setTouchpadSensitivity(0.7f);
			play.map(1);
			// IndexOf gives -1 for a missing line, so black > 0 requires the black screen to go
			// off, and icon_back must come on after it.
			int black = play.lines.IndexOf("icon off: black_screen");
			Assert.True(black > 0 && play.lines.IndexOf("icon on: icon_back") > black);
			Assert.True(shown("icon_playback") && shown("icon_settings") && shown("icon_quit"));
			Assert.False(shown("icon_alert") || shown("icon_use") || shown("icon_crouch") || Map.get(GUI.SLIDER_HANDLE).GetComponent<Image>().enabled);
			var fpc = Game.player.GetComponent<FirstPersonController>();
			Assert.Equal(new[] { 1.4f, 0.7f, 0.7f, 0.7f, 0.7f }, new[] { fpc.sensitivityX, fpc.sensitivityY,
				GameObject.Find("TouchpadMove").GetComponent<TouchPadMove>().Xsensitivity,
				GameObject.Find("TouchpadMove").GetComponent<TouchPadMove>().Ysensitivity,
				GameObject.Find("slider").GetComponent<Slider>().value });

			// activeSelf is read through Map.get rather than shown(), because shown() looks the
			// object up with GameObject.Find, which skips inactive objects.
			play.map(12);
			Assert.False(Map.get(GUI.ICON_PLAYBACK).activeSelf);
		}
	}

	[Fact]
	public void backDialogPausesTheGameAndOkGoesToTheMenu()
	{
		using (var play = new Play())
		{
			// While the back dialog is open, sounds are paused and timeScale is 0, and pressing
			// icon_quit must not open the reload dialog on top of it.
			play.map(1).run("press icon_back", "release icon_back", "wait 1");
			Assert.True(play.printed("sound: ui_dialog_show started") && play.printed("on screen: dialog_back"));
			Assert.True(Game.soundsPaused);
			Assert.Equal(0f, Time.timeScale);
			play.run("press icon_quit", "wait 1");
			Assert.False(play.printed("on screen: dialog_reload"));

			play.run(cancel, "wait 3");
			Assert.True(play.printed("off screen: dialog_back") && play.printed("sound: ui_button_cancel_click started"));
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Game.soundsPaused);

			// A fresh press opens the dialog again; OK fades to black and, within 4 s, the current
			// scene is the menu.
			play.run("press icon_back", "wait 1", ok, "wait 4");
			Assert.True(play.printed("icon on: black_screen"));
			Assert.Equal("menu", Engine.CurrentScene);
		}
	}

	[Fact]
	public void reloadDialogReloadsTheMapThroughTheLoader()
	{
		using (var play = new Play())
		{
			// After cancelling, the one "scene: loader" line is the one from loading map 2 itself,
			// so cancelling loads nothing.
			play.map(2).run("press icon_quit", "wait 1", cancel, "wait 2");
			Assert.True(play.printed("off screen: dialog_reload"));
			Assert.Equal(1, play.lines.Count(l => l == "scene: loader"));

			// Only the lines after the mark are compared, in order: the fade to black, then the
			// loader, then map 2 added to it.
			int mark = play.mark();
			play.run("press icon_quit", "wait 1", ok, "wait 2");
			Assert.Equal(new[] { "icon on: black_screen", "scene: loader", "scene added: 2" },
				play.since(mark).Where(l => l == "icon on: black_screen" || l.StartsWith("scene")));
			play.run("wait 3");
			Assert.True(shown("icon_back"));
		}
	}

	[Fact]
	public void playbackStopsAndResumesTimeForAnimationsSoundsAndTriggers()
	{
		using (var play = new Play())
		{
			play.map(1);
			// A looping clip and a looping sound are set up by hand so that the slowdown can be
			// measured on both an animation and a sound.
			var fan = Map.get(ENTITY.BR_FAN1);
			fan.AddComponent<BaseAnimation>();
			fan.GetComponent<Animation>().AddClip("spin", 100, WrapMode.Loop);
			fan.GetComponent<Animation>().Play("spin");
			var vents = GameUtils.snd(SOUND.VENTS);
			vents.loop = true;
			vents.Play();
			var playback = GameObject.Find("icon_playback");

			// After 2 s of the first press, the state is STOPPING and globalSpeed lies between 0.5
			// and 0.7, with the clip speed and sound pitch following the global values to 2
			// decimals.
			play.run("press icon_playback", "release icon_playback", "wait 2");
			Assert.Equal(Game.TIME.STOPPING, Game.timeState);
			Assert.InRange(Game.globalSpeed, 0.5f, 0.7f);
			Assert.Equal(Game.globalSpeed, fan.GetComponent<Animation>()["spin"].speed, 2);
			Assert.Equal(Game.globalPitch, vents.pitch, 2);
			// The alpha is rounded to a whole step of 255 by adding 0.5 before the cast; an alpha
			// of 0.157, for example, gives 40.535 and so 40.
			Assert.Equal(40, (int)(playback.GetComponent<Button>().colors.normalColor.a * 255 + 0.5f));
			Assert.True(play.printed("sound: amb_time_still started"));
			Assert.True(GameUtils.snd(SOUND.TIME_STILL).volume > 0.3f);

			play.run("press icon_playback", "release icon_playback", "wait 3.5");
			Assert.Equal(Game.TIME.STILL, Game.timeState);
			Assert.Equal(0f, Game.globalSpeed, 1);
			Assert.Equal(0f, Game.globalPitch, 1);
			Assert.True(play.printed("sound: vents paused"));
			Assert.Same(playback.GetComponent<PlaybackIcon>().playSprite, playback.GetComponent<Image>().sprite);
			// While time is still, entering this trigger must not start the door's opening; the
			// check further down shows it does start once time runs again.
			play.run("enter Trigger777642920", "wait 1");
			Assert.False(play.printed("animation: ma__left_half2_dup_1 openning"));

			// Within 6 s of the third press, time runs again: speed and pitch are back to exactly
			// 1, the vents resume and the time-still ambience stops.
			play.run("press icon_playback", "release icon_playback", "wait 6");
			Assert.Equal(Game.TIME.RUNNING, Game.timeState);
			Assert.True(play.printed("sound: vents resumed") && play.printed("sound: amb_time_still stopped"));
			Assert.Equal(new[] { 1f, 1f }, new[] { fan.GetComponent<Animation>()["spin"].speed, vents.pitch });
			Assert.Same(playback.GetComponent<PlaybackIcon>().pauseSprite, playback.GetComponent<Image>().sprite);
			Assert.True(play.printed("animation: ma__left_half2_dup_1 openning"));
		}
	}

	[Fact]
	public void settingsSliderSetsTheSensitivitiesAndSavesOnClose()
	{
		using (var play = new Play())
		{
			play.map(1).run("press icon_settings", "release icon_settings");
			Assert.True(shown("Background") && shown("Fill") && shown("Handle") && shown("slider_text"));
			// The slider value 0.8 gives sensitivityX 1.6, twice the value, and 0.8 for the other
			// three at once, while the stored preference stays 0.5 until the settings close and
			// 0.8 is saved.
			play.run("slide 0.8");
			var fpc = Game.player.GetComponent<FirstPersonController>();
			var pad = GameObject.Find("TouchpadMove").GetComponent<TouchPadMove>();
			Assert.Equal(new[] { 1.6f, 0.8f, 0.8f, 0.8f }, new[] { fpc.sensitivityX, fpc.sensitivityY, pad.Xsensitivity, pad.Ysensitivity });
			Assert.Equal(0.5f, Preferences.getTouchpadSensitivity());
			play.run("press icon_settings", "release icon_settings");
			Assert.False(shown("Background") || shown("Fill") || shown("Handle") || shown("slider_text"));
			Assert.Equal(0.8f, Preferences.getTouchpadSensitivity());
		}
	}

	[Fact]
	public void toastFreezesTouchesUntilItSlidesOutAndIconsBlink()
	{
		using (var play = new Play())
		{
			play.map(1).run("enter Trigger777642862", "wait 1");
			Assert.True(play.printed("sound: ui_toast_show started") && play.printed("on screen: toast_stop_time"));
			var playback = GameObject.Find("icon_playback").GetComponent<Image>();
			// Six samples of the playback icon's alpha, 0.1 s apart, must not all be equal, which
			// shows the icon blinks while the toast is up.
			var alphas = Enumerable.Range(0, 6).Select(i => { play.run("wait 0.1"); return playback.color.a; }).Distinct().Count();
			Assert.True(alphas > 1);
			// While the toast is on screen, a press on icon_back opens no dialog; once the toast
			// has gone off screen, the same press opens the back dialog.
			play.run("press icon_back", "wait 1");
			Assert.False(play.printed("on screen: dialog_back"));
			Assert.False(Game.blinkingIconFlag);
			play.run("wait 5");
			Assert.True(play.printed("off screen: toast_stop_time"));
			play.run("press icon_back", "wait 1");
			Assert.True(play.printed("on screen: dialog_back"));
		}
	}

	[Fact]
	public void toastWithATouchEventStaysUntilThatTouch()
	{
		using (var play = new Play())
		{
			play.map(1);
			// Raised with the second argument true, this toast is still displayed after 4 s; only
			// the press on icon_alert removes it, and no touch event is left frozen.
			GameUtils.alertOn(ALERT.CROUCH, true);
			play.run("wait 4");
			Assert.True(Game.displayToast);
			play.run("press icon_alert", "wait 1");
			Assert.True(play.printed("off screen: toast_crouch"));
			Assert.Empty(Game.touchEventsToFreeze);
		}
	}

	[Fact]
	public void timedBlinkEndsAndTheMovePadComesBackAfterTheTutorials()
	{
		using (var play = new Play())
		{
			// The blink is still on 7 s after the trigger and off 2.5 s later, so it ends between
			// 7 and 9.5 s after the trigger.
			play.map(1).run("enter Trigger777642892", "wait 7");
			Assert.True(Game.blinkingIconFlag);
			play.run("wait 2.5");
			Assert.False(Game.blinkingIconFlag);

			// The crouch tutorial hides the move pad; once it is dismissed with icon_alert, the
			// pad is shown again and a press on it is reported as TOUCHPAD_MOVE_DOWN.
			play.run("enter TriggerCrouchTutorial", "wait 0.5");
			Assert.False(shown("TouchpadMove"));
			play.run("wait 2.5", "press icon_alert", "wait 4");
			Assert.True(shown("TouchpadMove"));
			play.run("press TouchpadMove");
			Assert.Equal(TOUCH_EVENT.TOUCHPAD_MOVE_DOWN, Game.currentTouchEvent);
			// A blink started directly for 3 s is still on after 1 s, even after the tutorials
			// have run.
			GameUtils.displayBlinkingIcon(GUI.STICK_CONTROL, 3f);
			play.run("wait 1");
			Assert.True(Game.blinkingIconFlag);
		}
	}

	[Fact]
	public void alertIconCrouchesInACrouchZoneAndUseIconTurnsASwitch()
	{
		using (var play = new Play())
		{
			play.map(1).run("enter Trigger777642833");
			Assert.True(shown("icon_alert"));
			// y is read before crouching so that the height can be checked both lowered by
			// Player.crouchHeight and back at y after leaving the zone, each to 3 decimals.
			float y = Game.player.transform.position.y;
			play.run("press icon_alert", "release icon_alert");
			Assert.Equal(y - Player.crouchHeight, Game.player.transform.position.y, 3);
			play.run("exit Trigger777642833");
			Assert.Equal(y, Game.player.transform.position.y, 3);
			Assert.False(shown("icon_alert"));

			// On map 2 the switch trigger shows icon_use instead, and pressing it turns the switch
			// and starts its sound within 0.2 s.
			play.map(2).run("enter tumbler_trigger");
			Assert.True(shown("icon_use"));
			play.run("press icon_use", "wait 0.2");
			Assert.True(play.printed("animation: ma_switch1 forward") && play.printed("sound: tumbler_sound started"));
		}
	}

	[Fact]
	public void lockedMapAsksToBuyAndFallsBackToTheMenu()
	{
		using (var play = new Play())
		{
			// Without a purchase, map 4 opens the locked dialog; pressing icon_back there opens no
			// back dialog, and OK leads to the IAB error dialog, whose OK returns to the menu.
			play.map(4).run("wait 1");
			Assert.True(play.printed("on screen: dialog_locked"));
			play.run("press icon_back", ok, "wait 3");
			Assert.False(play.printed("on screen: dialog_back"));
			Assert.True(play.printed("on screen: dialog_iab_error"));
			play.run("wait 1", ok, "wait 4");
			Assert.Equal("menu", Engine.CurrentScene);

			// With the purchase answered as bought, map 4 shows no locked dialog from its last
			// "scene added: 4" line on.
			AndroidPhone.AnswerBoughtForTest(true);
			play.map(4).run("wait 1");
			Assert.False(play.printed("on screen: dialog_locked", play.lines.LastIndexOf("scene added: 4")));
		}
	}

	[Fact]
	public void turretFireKillsThePlayerAndTheMapReloadsAtTheCheckpoint()
	{
		using (var play = new Play())
		{
			play.map(1).run("enter Trigger777642860");
			// The tracer is placed at (0, 1, -10) and aimed at the player, so its forward ray
			// reaches the player, and each physics step sends OnParticleCollision to whatever that
			// ray hits first.
			var tracer = Map.get(ENTITY.TURRET_1).transform.Find("tracer_prefab");
			tracer.position = new Vector3(0, 1, -10);
			tracer.LookAt(Game.player.transform.position);
			tracer.GetComponent<ParticleSystem>().enableEmission = true;
			// The player dies after more than 2 s but no more than 4 s of fire.
			play.run("wait 2");
			Assert.False(Game.playerFinished);
			play.run("wait 2");
			Assert.True(Game.playerFinished);
			play.run("wait 1");
			Assert.True(play.printed("sound: flatline_sound started"));
			// After death the camera is parented to the dummy body, which has gravity on and has
			// dropped below y 1.
			var dummy = GameObject.Find("dummy");
			Assert.True(dummy.GetComponent<Rigidbody>().useGravity);
			Assert.Same(dummy.transform, Game.mainCamera.transform.parent);
			Assert.True(dummy.transform.position.y < 1);
			Assert.True(play.printed("icon off: TouchpadMove") && play.printed("icon off: icon_back") && play.printed("icon on: red_screen"));
			Assert.True(GameObject.Find("TouchpadRotate").GetComponent<TouchPadRotate>().laxDisabled && Game.stickDisabled);
			Assert.True(Map.get(GUI.RED_SCREEN).GetComponent<Image>().color.a > 0.1f);

			// Within 8 s map 1 is added again after the red screen came on, and the player stands
			// at reloadLocation1; the static Map1.reload1 is then set back to false.
			play.run("wait 8");
			Assert.True(play.printed("scene added: 1", play.lines.IndexOf("icon on: red_screen")));
			Assert.Equal(GameObject.Find("reloadLocation1").transform.position, Game.player.transform.position);
			Map1.reload1 = false;
		}
	}

	[Fact]
	public void hazardTriggersKillAndMap3ReloadsAtItsCheckpoint()
	{
		using (var play = new Play())
		{
			AndroidPhone.AnswerBoughtForTest(true);
			// Maps 8 and 10 each have a hazard trigger that kills the player within 0.2 s, and map
			// 8's also starts the electric shock sound.
			play.map(8).run("enter Trigger510201024", "wait 0.2");
			Assert.True(Game.playerFinished && play.printed("sound: electric_shock started"));
			play.map(10).run("enter Trigger510482128", "wait 0.2");
			Assert.True(Game.playerFinished);

			play.map(3);
			// Setting damage to its maximum kills the player on map 3 without any trigger, and 12
			// s later the player stands at reloadLocation.
			Player.damage = Player.maxDamage;
			play.run("wait 12");
			Assert.Equal(GameObject.Find("reloadLocation").transform.position, Game.player.transform.position);
			Map3.reload = false;
		}
	}

	[Fact]
	public void exitTriggerFinishesTheMapAndTheMenuShowsIt()
	{
		using (var play = new Play())
		{
			// The exit trigger fades to black, and within another second map 1 is stored as
			// finished under index 0, after which the loader adds map 2.
			play.map(1).run("enter Trigger777642925", "wait 0.5");
			Assert.True(play.printed("icon on: black_screen"));
			play.run("wait 1");
			Assert.Equal(MAP_STATUS.FINISHED, Preferences.get(0));
			play.run("wait 1");
			Assert.True(play.printed("scene: loader") && play.printed("scene added: 2"));

			// The script goes back to the menu through the back dialog, taps at x 568 (half of the
			// stub's 1136-pixel screen width) and swipes; the finished mark must appear after map1
			// was last shown.
			play.run("wait 12", "press icon_back", "wait 1", ok, "wait 6", "tap 568 250", "wait 3", "swipe 300 300 900 300", "wait 2");
			Assert.True(play.printed("on screen: map_finished", play.lines.LastIndexOf("on screen: map1")));
		}
	}

	[Fact]
	public void finishingTheLastMapLoadsNoFurtherMap()
	{
		using (var play = new Play())
		{
			AndroidPhone.AnswerBoughtForTest(true);
			// Map 12's exit trigger must lead to no loader line after map 12 was added.
			play.map(12).run("enter Trigger777642925", "wait 3");
			Assert.False(play.printed("scene: loader", play.lines.LastIndexOf("scene added: 12")));
		}
	}
}

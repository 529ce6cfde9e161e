/*
 * Each test starts a fresh Play host, drives it with text commands such as taps, swipes and waits,
 * and checks the lines it printed. A test calls mark() first so that since() and printed(..., m)
 * look only at output from that point on. Progress, purchase answers and the current scene sit in
 * static classes (Engine, Config, GameUtils, Preferences), so tests also assert on those directly.
 * Calling Scenes.Start again on the same data folder stands in for a restart.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Each constant is one command for Play.run, which fails the test if Commands.Run refuses it;
	/// next and previous swipe in opposite directions.
	/// </summary>
	const string start = "tap 568 250", quit = "tap 568 400", next = "swipe 900 300 300 300", previous = "swipe 300 300 900 300",
		play = "tap 970 590", back = "tap 160 590", ok = "tap 420 476", cancel = "tap 720 476";

	/// <summary>A fresh host whose expansion file is already there, run until the main menu is shown.</summary>
	static Play menu(System.Action before = null)
	{
		var p = new Play();
		Directory.CreateDirectory(p.data);
		// An empty file at ObbPath is enough; the first launcher test shows that without it the
		// launcher stops on a download button instead of the menu.
		File.WriteAllBytes(AndroidPhone.ObbPath, new byte[0]);
		// Runs before the wait that brings up the menu, so a test can seed saved progress or the
		// tutorial flag first.
		if (before != null) before();
		return p.run("wait 3");
	}

	/// <summary>
	/// Counts exact matches only; with from = mark() it counts lines printed after that mark.
	/// </summary>
	static int count(Play p, string line, int from = 0) { return p.since(from).Count(l => l == line); }

	[Fact]
	public void launcherFetchesTheMissingFileOnceThenGoesStraightToTheMenu()
	{
		using (var p = new Play())
		{
			p.run("wait 0.5");
			Assert.True(p.printed("on screen: button \"Download missing files\""));
			Assert.False(p.printed("scene: menu"));
			// Tapping twice with a pause checks that a second tap does not start a second
			// download; the next assert expects exactly one.
			p.run("tap 120 150", "wait 0.3", "tap 120 150", "wait 2");
			Assert.Equal(1, count(p, "download: expansion file"));
			Assert.True(p.printed("scene: menu"));

			int m = p.mark();
			// Restarting on the same data folder, where the downloaded file now exists, must skip
			// the download screen; the mark keeps the first run's lines out of these checks.
			Scenes.Start(p.data);
			p.run("wait 0.1");
			Assert.True(p.printed("scene: menu", m));
			Assert.False(p.printed("on screen: button \"Download missing files\"", m));
		}
	}

	[Fact]
	public void launcherOnTheDesktopLoadsTheMenuWithoutTheFile()
	{
		using (var p = new Play())
		{
			// The platform is changed before the first wait, so the launcher takes the desktop
			// path from the start.
			Application.platform = RuntimePlatform.WindowsPlayer;
			p.run("wait 0.5");
			Assert.True(p.printed("scene: menu"));
			Assert.False(p.printed("on screen: button \"Download missing files\""));
		}
	}

	[Fact]
	public void mainMenuShowsItsButtonsAndQuitsThroughTheDialog()
	{
		using (var p = menu())
		{
			foreach (var shown in new[] { "sound: music started", "on screen: logo", "on screen: start", "on screen: quit" })
				Assert.True(p.printed(shown), shown);

			p.run(quit, "wait 1.5");
			Assert.True(p.printed("sound: music paused") && p.printed("sound: dialog started") && p.printed("on screen: dialog_quit"));
			int m = p.mark();
			p.run(cancel, "wait 2");
			Assert.True(p.printed("sound: cancel started", m) && p.printed("sound: music resumed", m) && p.printed("off screen: dialog_quit", m));
			// Checks the real AudioSource state as well as the printed "music resumed" line.
			Assert.True(GameObject.Find("music").GetComponent<AudioSource>().isPlaying);
			Assert.False(p.printed("quit"));

			p.run(quit, "wait 1.5", ok, "wait 3");
			Assert.True(p.printed("quit") && Engine.QuitRequested);
		}
	}

	[Fact]
	public void mapSelectionMovesOneMapAtATimeBetweenOneAndTwelve()
	{
		using (var p = menu())
		{
			p.run(start, "wait 1.5");
			Assert.True(p.printed("on screen: map1") && p.printed("on screen: Dot 1") && p.printed("off screen: start"));

			int m = p.mark();
			p.run(previous, "wait 1");
			// On the first map, previous prints nothing with "map" in it.
			Assert.DoesNotContain(p.since(m), l => l.Contains("map"));
			p.run(next, "wait 1");
			// Click-ended lines are dropped so the first five lines show the order: sound, new map
			// and dot shown, old dot and map hidden.
			Assert.Equal(new[] { "sound: map_selected started", "on screen: map2", "on screen: Dot 2", "off screen: Dot 1", "off screen: map1" }, p.since(m).Where(l => l != "sound: click ended").Take(5));
			p.run(next, "wait 1", next, "wait 1");
			Assert.True(p.printed("on screen: map4", m) && p.printed("on screen: map_locked", m));
			// Two more nexts have reached map4, so these nine swipes reach map12 after eight and
			// the ninth must be ignored. The count below is 1 + 2 + 8 = 11.
			for (int i = 4; i < 13; i++) p.run(next, "wait 1");
			Assert.True(p.printed("on screen: Dot 12", m) && !p.printed("on screen: map13", m));
			Assert.Equal(11, count(p, "sound: map_selected started", m));
			int end = p.mark();
			p.run(previous, "wait 1");
			Assert.True(p.printed("on screen: map11", end));

			m = p.mark();
			p.run(back, "wait 1.5");
			Assert.True(p.printed("sound: dismiss started", m) && p.printed("on screen: start", m) && p.printed("off screen: map11", m));
		}
	}

	[Fact]
	public void mapSelectionOpensOnTheFirstUnfinishedMapAndMarksFinishedOnes()
	{
		using (var p = menu(() =>
		{
			GameUtils.checkMapStatusArray();
			// Index 0 marked finished makes the selection open on map2, one past the first
			// unfinished entry.
			GameUtils.updateMapStatusArray(new[] { new System.Collections.Generic.KeyValuePair<int, MAP_STATUS>(0, MAP_STATUS.FINISHED) }.ToList());
		}))
		{
			p.run(start, "wait 1.5");
			Assert.True(p.printed("on screen: map2") && p.printed("on screen: Dot 2") && !p.printed("on screen: map1"));
			Assert.False(p.printed("sound: map_selected started"));
			p.run(previous, "wait 1");
			Assert.True(p.printed("on screen: map1") && p.printed("on screen: map_finished") && p.printed("sound: map_selected started"));
		}
	}

	[Fact]
	public void playingAFreeMapClosesTheMenuAndLoadsTheTutorialFirst()
	{
		using (var p = menu())
		{
			var music = GameObject.Find("music").GetComponent<AudioSource>();
			p.run(start, "wait 1.5", next, "wait 1", play, "wait 2");
			Assert.True(p.printed("off screen: map2") && p.printed("off screen: logo"));
			// Pressing play lowers the music to at most half volume.
			Assert.InRange(music.volume, 0f, 0.5f);
			Assert.False(p.printed("scene: loader"));

			// Polls at 0.1 s steps, up to 30 times, until the loader scene is current.
			for (int i = 0; i < 30 && Engine.CurrentScene != "loader"; i++) p.run("wait 0.1");
			// map2 was on screen, yet map 1 is loaded because the tutorial is not finished.
			Assert.Equal(1, Config.currentMapID);
			float turned = UnityEngine.GUI.matrix[0, 1];
			p.run("wait 0.1");
			// The GUI matrix must change between two samples 0.1 s apart, to 3 decimals.
			Assert.NotEqual(turned, UnityEngine.GUI.matrix[0, 1], 3);
			Assert.False(p.printed("scene added: 1"));

			p.run("wait 4");
			Assert.True(p.printed("scene added: 1") && p.printed("hidden: Camera_loader") && p.printed("on screen: icon_loader"));
			Assert.True(p.printed("icon on: icon_back"));
		}
	}

	[Fact]
	public void aLockedMapAsksForThePurchaseWhichFailsAndUnlocksNothing()
	{
		using (var p = menu())
		{
			// Three nexts reach map4, the first map shown as locked in the selection test.
			p.run(start, "wait 1.5", next, "wait 1", next, "wait 1", next, "wait 1", play, "wait 1.5");
			Assert.True(p.printed("on screen: dialog_locked") && p.printed("sound: music paused"));
			p.run(ok, "wait 3");
			Assert.True(p.printed("off screen: dialog_locked") && p.printed("on screen: dialog_iab_error"));
			p.run(ok, "wait 3");
			Assert.True(p.printed("off screen: dialog_iab_error") && p.printed("sound: music resumed"));

			int m = p.mark();
			p.run(play, "wait 1.5", cancel, "wait 3");
			Assert.True(p.printed("on screen: dialog_locked", m) && p.printed("off screen: dialog_locked", m) && p.printed("sound: music resumed", m));
			Assert.False(p.printed("scene: loader") || p.printed("download: expansion file"));
			// A failed or cancelled purchase leaves every entry from index 3 on LOCKED.
			Assert.True(GameUtils.getMapStatusArray().Skip(3).All(s => s == MAP_STATUS.LOCKED));

			// Going back to map3, which is free, loads normally.
			p.run(previous, "wait 1", play, "wait 4");
			Assert.True(p.printed("scene: loader", m));
		}
	}

	[Fact]
	public void aBoughtPurchaseUnlocksTheMapsAndPlayGoesOn()
	{
		using (var p = menu(Preferences.setTutorialFinished))
		{
			p.run(start, "wait 1.5", next, "wait 1", next, "wait 1", next, "wait 1", play, "wait 1.5");
			Assert.True(p.printed("on screen: dialog_locked"));
			// The purchase answer is set before OK, so the check succeeds instead of showing the
			// error dialog.
			AndroidPhone.AnswerBoughtForTest(true);
			p.run(ok, "wait 3");
			Assert.False(p.printed("on screen: dialog_iab_error"));
			Assert.True(p.printed("off screen: map_locked") && p.printed("sound: music resumed"));
			// Restarting reloads the saved statuses, proving the unlock was stored.
			Scenes.Start(p.data);
			Assert.True(GameUtils.getMapStatusArray().All(s => s == MAP_STATUS.UNLOCKED));

			AndroidPhone.AnswerBoughtForTest(true);
			File.WriteAllBytes(AndroidPhone.ObbPath, new byte[0]);
			// With the tutorial already finished, playing map4 adds scene 4 directly.
			p.run("wait 3", start, "wait 1.5", next, "wait 1", next, "wait 1", next, "wait 1", play, "wait 5");
			Assert.True(p.printed("scene added: 4"));
		}
	}

	[Fact]
	public void savedProgressSurvivesARestart()
	{
		using (var p = menu())
		{
			Scenes.Start(p.data);
			// A fresh save has the first three entries at 0 and the other nine at -1.
			Assert.Equal(new[] { 0, 0, 0, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, GameUtils.convertMapStatusArrayToIntArray(GameUtils.getMapStatusArray()));
			Assert.False(Preferences.isTutorialFinished());

			// The first run plays, moves a setting with the slider, then quits.
			p.run("wait 3", start, "wait 1.5", play, "wait 8", "press icon_settings", "release icon_settings", "slide 0.8",
				"press icon_settings", "release icon_settings", "enter Trigger777642920", "quit");
			GameUtils.updateMapStatusArray(new[] { new System.Collections.Generic.KeyValuePair<int, MAP_STATUS>(0, MAP_STATUS.FINISHED) }.ToList());

			int m = p.mark();
			Scenes.Start(p.data);
			// Map 0 is now finished, so the menu opens on Dot 2 and play loads scene 2.
			p.run("wait 3", start, "wait 1.5", play, "wait 8");
			Assert.True(p.printed("on screen: Dot 2", m) && p.printed("scene added: 2", m));
			Assert.Equal(MAP_STATUS.FINISHED, Preferences.get(0));
			Assert.Equal(MAP_STATUS.LOCKED, Preferences.get(3));
			// The sensitivity set by the slider in the first run is still applied after the
			// restart.
			Assert.Equal(1.6f, GameObject.FindGameObjectWithTag("Player").GetComponent<FirstPersonController>().sensitivityX, 3);
		}
	}
}

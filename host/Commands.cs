/*
 * Turns one typed line into game input. Run splits the line into words, parses every word after
 * the first as an invariant-culture float, and dispatches on the first word. Some commands go
 * straight to Engine. Others go to Touch, Slide or Walk, which find their scene object, refuse
 * with a message when it is missing or hidden, and otherwise act and call Engine.Step. The pressed
 * set is shared by all Touch calls and lets a release reach an object that its press hid.
 * TouchWiring calls an EventHandlers method chosen by name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The typed commands: what a player's fingers and feet do.</summary>
public static class Commands
{
	private static readonly HashSet<GameObject> pressed = new HashSet<GameObject>();

	/// <summary>Runs one command line; returns the line that says why it was refused, or null.</summary>
	public static string Run(string line)
	{
		// Spaces and tabs both split, and empty entries are dropped, so a blank line gives no
		// words and Run returns null without an error.
		string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return null;
		// Every argument is parsed, even a name, and NaN marks a failed parse; only the numeric
		// commands check it, so "tap 3 x" gives {3, NaN} and breaks to the error.
		float[] n = w.Skip(1).Select(Number).ToArray();
		bool numbers = n.All(v => !float.IsNaN(v));
		switch (w[0])
		{
			case "wait":
				if (w.Length != 2 || !numbers || n[0] < 0) break;
				Engine.Run(n[0]);
				return null;
			case "tap":
				if (w.Length != 3 || !numbers) break;
				Engine.Tap(n[0], n[1]);
				Engine.Step();
				return null;
			case "swipe":
				if (w.Length != 5 || !numbers) break;
				Engine.Swipe(n[0], n[1], n[2], n[3]);
				Engine.Step();
				return null;
			case "press":
			case "release":
				if (w.Length != 2) break;
				return Touch(w[1], w[0] == "press");
			case "slide":
				if (w.Length != 2 || !numbers) break;
				return Slide(n[0]);
			case "enter":
			case "exit":
				if (w.Length != 2) break;
				return Walk(w[1], w[0] == "enter");
			case "quit":
				if (w.Length != 1) break;
				Application.Quit();
				return null;
		}
		return "unknown or malformed command: " + line.Trim();
	}

	private static float Number(string s)
	{
		float v;
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : float.NaN;
	}

	private static string Touch(string name, bool down)
	{
		var target = GameObject.Find(name);
		var wiring = target == null ? null : target.GetComponent<TouchWiring>();
		if (wiring == null) return "nothing to touch named " + name;
		var image = target.GetComponent<Image>();
		// A release goes to the object that was pressed, even when the press hid it.
		if (image != null && !image.enabled && (down || !pressed.Remove(target))) return name + " is not on screen";
		// When a release passed the hidden check by removing the object there, that Remove already
		// cleared the entry, so the Remove below finds nothing.
		if (down) pressed.Add(target);
		else pressed.Remove(target);
		wiring.touch(down);
		Engine.Step();
		return null;
	}

	private static string Slide(float value)
	{
		var slider = GameObject.Find("slider");
		var handle = GameObject.Find("slider/Handle Slide Area/Handle");
		if (slider == null || handle == null) return "no slider here";
		if (!slider.GetComponent<Slider>().interactable || !handle.GetComponent<Image>().enabled) return "the slider is not on screen";
		slider.GetComponent<Slider>().value = value;
		GameObject.Find("game").GetComponent<EventHandlers>().onSliderValueChanged();
		Engine.Step();
		return null;
	}

	private static string Walk(string script, bool enter)
	{
		var player = GameObject.FindGameObjectWithTag("Player");
		if (player == null) return "no player here";
		var volume = Scenes.volume(script);
		if (volume == null) return "no trigger volume holds " + script;
		if (enter) Engine.EnterTrigger(volume, player.GetComponent<Collider>());
		else Engine.ExitTrigger(volume, player.GetComponent<Collider>());
		Engine.Step();
		return null;
	}
}

/// <summary>What the scene's event triggers did: a touch down or up on a HUD object calls its EventHandlers pair.</summary>
public class TouchWiring : MonoBehaviour
{
	public EventHandlers handlers;
	public string down;
	public string up;

	public void touch(bool pressed)
	{
		// The method is looked up by name at each touch and invoked on handlers with no arguments,
		// so down and up must name public parameterless EventHandlers methods.
		typeof(EventHandlers).GetMethod(pressed ? down : up).Invoke(handlers, null);
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the host for one test: a new data folder, the launcher scene, and every line that
/// the host prints kept in order.
/// </summary>
public class Play : IDisposable
{
	public readonly List<string> lines = new List<string>();
	public readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public Play()
	{
		Engine.Output += lines.Add;
		Scenes.Start(data);
	}

	/// <summary>Runs host commands, one a line; a refused command fails the test.</summary>
	public Play run(params string[] commands)
	{
		foreach (var command in commands)
		{
			string error = Commands.Run(command);
			Assert.True(error == null, error);
		}
		return this;
	}

	/// <summary>Loads map scene N the way the game does (Config.currentMapID, then the loader).</summary>
	public Play map(int id)
	{
		GameUtils.loadMap(id);
		return run("wait 4");
	}

	/// <summary>Loads map scene N past the full-version check, which the test's own call answers as bought.</summary>
	public static Play bought(int id)
	{
		var play = new Play();
		AndroidPhone.AnswerBoughtForTest(true);
		return play.map(id);
	}

	/// <summary>The lines printed from here on.</summary>
	public int mark() { return lines.Count; }
	public IEnumerable<string> since(int mark) { return lines.Skip(mark); }
	public bool printed(string line, int from = 0) { return lines.Skip(from).Contains(line); }

	public void Dispose()
	{
		Engine.Output -= lines.Add;
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}
}

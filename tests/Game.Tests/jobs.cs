using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, each started as Play starts and driven by Play's commands.
/// </summary>
public class jobs {
	static List<string> lines = new List<string>();

	/// <summary>
	/// Statics stay across scenes, so each test begins as a fresh start of the game would.
	/// </summary>
	internal static void start(params string[] commands)
	{
		gameVars.score = 0;
		gameVars.lives = 3;
		Host.quit = false;
		Host.played.Clear();
		lines.Clear();
		Host.log = lines.Add;
		play.start();
		go(commands);
	}

	internal static void go(params string[] commands)
	{
		foreach (string command in commands) {
			play.run(command);
		}
	}

	[Fact]
	public void bootGoesToTitle()
	{
		start();
		Assert.Equal(new[] { "scene boot", "scene title" }, lines);
		Assert.NotNull(GameObject.Find("Title"));
	}
}

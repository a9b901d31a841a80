/*
 * Runs the game end to end under xUnit. Each test restarts it from boot through jobs.start, drives
 * it with Play's commands or direct Host calls, and asserts on scenes, objects, log lines, labels,
 * sounds and the game's statics. The tests share one log list and the host's static state, so they
 * run one at a time, and each begins by resetting what a fresh start would have.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, each started as Play starts and driven by Play's commands.
/// </summary>
public class jobs {
	internal static List<string> lines = new List<string>();

	/// <summary>
	/// Statics stay across scenes, so each test begins as a fresh start of the game would.
	/// </summary>
	internal static void start(params string[] commands)
	{
		// These match what a new game holds, the same 0 and 3 that
		// gameOverScreenShowsScoreThenPlaysAgainOrQuits expects after play again.
		gameVars.score = 0;
		gameVars.lives = 3;
		Host.quit = false;
		Host.played.Clear();
		lines.Clear();
		// Set before play.start so the boot line itself is caught, as bootGoesToTitle needs.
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

	internal static GameObject find(string name)
	{
		return GameObject.Find(name);
	}

	internal static string shown(string name)
	{
		// Reads material, not sharedMaterial, so in the renderer stub the first read gives the
		// renderer its own copy. A missing object, renderer or texture throws.
		return find(name).renderer.material.mainTexture.name;
	}

	internal static void until(Func<bool> done)
	{
		// Checks before each frame and gives up after 5000 frames, about 83 seconds of game time
		// at 60 frames a second; the final assert fails a timeout.
		for (int i = 0; i < 5000 && !done(); i++) {
			go("wait 1");
		}
		Assert.True(done());
	}

	internal static GameObject[] named(string start)
	{
		// Matches by prefix, so Pattern finds clones such as PatternA(Clone) and Paw finds Paw1 to
		// Paw3.
		return Host.objects.Where(g => g.name.StartsWith(start)).ToArray();
	}

	[Fact]
	public void bootGoesToTitle()
	{
		start();
		Assert.Equal(new[] { "scene boot", "scene title" }, lines);
	}

	[Fact]
	public void titleMenuLoadsEachMode()
	{
		// The point 10, 10 hits no button, so the title stays.
		start("click 10 10");
		Assert.Equal("title", Host.scene);
		foreach (var (click, scene, line) in new[] { ("100 530", "level1", "You want to start story mode"), ("380 550", "about", "Like really. It's a boot."), ("650 530", "endless", "Don't Blink") }) {
			// Each mode gets a fresh boot, so one scene change cannot follow another.
			start("click " + click);
			Assert.Equal(scene, Host.scene);
			Assert.Contains(line, lines);
		}
	}

	[Fact]
	public void aboutShowsHelpAndGoesBack()
	{
		start("click 380 550", "wait 1");
		Assert.Contains(Host.labels, label => label.Contains("arrow keys") && label.Contains("CREDITS"));
		go("click 650 530");
		Assert.Equal("title", Host.scene);
	}

	[Fact]
	public void openingWaitsForUpThenHandsOverToTheGame()
	{
		start("click 100 530", "wait 120");
		Assert.Equal(-30, find("OpeningBlack").transform.position.x, 0.5);
		go("wait 300");
		Assert.Null(find("Fox"));
		string rack = shown("Rack");
		Host.played.Clear();
		go("press up");
		Rigidbody2D body = find("Fox").rigidbody2D;
		Assert.True(body.velocity.x > 0 && body.velocity.y > 0);
		Assert.Equal(new[] { "Opening: stop", "Opening: jump" }, Host.played);
		go("wait 32");
		Assert.Equal(rack, shown("Rack"));
		Assert.NotNull(find("Bubble"));
		Assert.Null(find("Game"));
		go("wait 62");
		Assert.Null(find("Bubble"));
		Assert.NotNull(find("Game"));
		Assert.Null(find("Opening"));
		Assert.Contains("Fox: music", Host.played);
	}

	[Fact]
	public void foxRunsJumpsAndDrops()
	{
		// The floor contact is set first so the fox starts grounded.
		start("click 650 530", "touch Fox Floor", "hold right 30");
		Transform fox = find("Fox").transform;
		float x = fox.position.x;
		go("wait 120");
		float rest = fox.position.x;
		go("wait 10");
		// After the hold, ten more frames leave x unchanged, so the fox stops without a key.
		Assert.True(rest > x && fox.position.x == rest);
		go("hold left 30");
		Assert.True(fox.position.x < rest);
		Host.played.Clear();
		go("press up");
		Assert.Equal(new[] { "Fox: jump" }, Host.played);
		Assert.True(fox.rigidbody2D.velocity.y > 0);
		// played still holds only the first jump, so a press a frame after leaving the floor plays
		// none.
		go("leave Fox Floor", "wait 1", "press up");
		Assert.Equal(new[] { "Fox: jump" }, Host.played);
		go("touch Fox Shelf", "press down", "wait 1");
		Assert.False(find("Shelf").collider2D.enabled);
	}

	[Fact]
	public void scrollSpeedsUpAndTheGuardChases()
	{
		start("click 650 530", "wait 50");
		Assert.Equal(8, moveLeft.speed, 0.001);
		Assert.True(find("Guard").transform.position.x > -7);
		int count = moveLeft.backgroundCount;
		// Waits for one more background wrap, after which BackgroundA sits just short of 20.
		until(() => moveLeft.backgroundCount == count + 1);
		Assert.InRange(find("BackgroundA").transform.position.x, 19.8f, 20);
		go("wait 600");
		Assert.InRange(find("Guard").transform.position.x, -7.52f, -7.48f);
	}

	[Fact]
	public void patternsSpawnScrollAndStop()
	{
		start("click 650 530", "wait 300");
		Assert.Empty(named("Pattern"));
		go("wait 2");
		GameObject pattern = named("Pattern").Single();
		// A new pattern starts near x 20, where Spawn sits.
		Assert.Equal(20, pattern.transform.position.x, 0.2);
		Assert.Equal(2, Host.objects.Count(g => g.tag == "obstacle" && g.transform.parent == pattern.transform));
		Assert.Empty(named("LargeObstacle").Concat(named("SmallObstacle")));
		go("wait 122");
		Assert.Equal(2, named("Pattern").Length);
		go("wait 178");
		Assert.DoesNotContain(pattern, Host.objects);
		until(() => moveLeft.backgroundCount == 9);
		GameObject[] last = named("Pattern");
		go("wait 140");
		Assert.Empty(named("Pattern").Except(last));
	}

	[Fact]
	public void obstacleHitsKnockBackOnce()
	{
		start("click 650 530", "wait 360");
		GameObject fox = find("Fox");
		GameObject[] obstacles = Host.objects.Where(g => g.tag == "obstacle").ToArray();
		Host.played.Clear();
		// Host.touch takes the objects themselves, whereas the touch command needs a name and
		// finds only the first match.
		Host.touch(fox, obstacles[0]);
		go("wait 1");
		Assert.Equal(new[] { "Fox: hit" }, Host.played);
		Assert.True(fox.rigidbody2D.velocity.x < 0 && fox.rigidbody2D.velocity.y > 0);
		Assert.Equal("fox_hit", shown("Fox"));
		Assert.Equal(0.16f, moveLeft.speed, 0.001);
		Host.touch(fox, obstacles[1]);
		go("wait 60");
		// The second obstacle adds no sound within the next 60 frames.
		Assert.Single(Host.played);
		Assert.Equal("fox_hit", shown("Fox"));
		go("touch Fox Floor", "wait 2");
		Assert.NotEqual("fox_hit", shown("Fox"));
	}

	[Fact]
	public void caughtFoxLosesALifeAndComesBack()
	{
		start("click 650 530", "wait 200", "touch Fox Guard", "wait 1");
		GameObject fox = find("Fox");
		Assert.Equal(new[] { "Fox: music", "Smog(Clone): particles", "Fox: die" }, Host.played);
		Assert.Equal(2, gameVars.lives);
		// Being caught resets the background count to 0.
		Assert.Equal(0, moveLeft.backgroundCount);
		Assert.False(fox.renderer.enabled || fox.collider2D.enabled || !fox.rigidbody2D.isKinematic);
		Assert.Equal(0, fox.transform.position.x);
		go("wait 150");
		Assert.Empty(named("Pattern"));
		go("wait 91");
		Assert.True(fox.renderer.enabled && fox.collider2D.enabled && !fox.rigidbody2D.isKinematic);
		go("wait 200");
		Assert.Single(named("Pattern"));
	}

	[Fact]
	public void pickupsScoreAndLeaveAPoof()
	{
		start("click 650 530", "wait 305");
		GameObject pickup = find("Pickup");
		Assert.Contains(pickup.renderer.sharedMaterial.name, new[] { "shirt", "hat" });
		go("touch Fox Pickup", "wait 1");
		Assert.InRange(gameVars.score, 500, 2999);
		Assert.Null(pickup.renderer);
		Assert.Null(find("Particle System"));
		Assert.Equal(pickup.transform, find("Poof(Clone)").transform.parent);
		int score = gameVars.score;
		// Leaving and touching again scores nothing and makes no second poof.
		go("leave Fox Pickup", "wait 1", "touch Fox Pickup", "wait 1");
		Assert.Equal(score, gameVars.score);
		Assert.Single(named("Poof"));
	}

	[Fact]
	public void scoreAndPawsFollowTheGame()
	{
		start("click 650 530", "wait 1");
		gameVars.score = 1234;
		// Lives run 3, 2, 1, 0, and each value is checked a frame later against the paws still
		// live.
		for (int lives = 3; lives >= 0; lives--) {
			gameVars.lives = lives;
			go("wait 1");
			Assert.Equal(lives, named("Paw").Length);
		}
		Assert.Equal("1234", find("Score").GetComponent<GUIText>().text);
	}

	[Fact]
	public void levelEndsAfterItsScreensAndGameOverAtNoLives()
	{
		start("click 650 530");
		until(() => find("RightWall") == null);
		Assert.Equal(10, moveLeft.backgroundCount);
		Assert.Null(find("GuardWall"));
		go("wait 90");
		Assert.Equal(30, find("EndBlack").transform.position.x);
		// Endless names endless as its next level, so a second scene endless line marks the
		// reload.
		until(() => lines.Count(line => line == "scene endless") == 2);
		gameVars.lives = 0;
		go("wait 1");
		Assert.True(find("EndBlack").transform.position.x < 30);
		until(() => Host.scene == "gameover");
	}

	[Fact]
	public void closingWalksThroughItsStepsToYouWin()
	{
		start("click 100 530", "wait 150", "press up");
		until(() => Host.scene == "closing");
		HashSet<string> seen = new HashSet<string>();
		until(() => {
			foreach (GameObject g in Host.objects) {
				// A null anywhere in the chain gives an empty string, so an entry such as "Bubble1
				// " with its trailing space means the object showed no texture.
				seen.Add(g.name + " " + g.renderer?.sharedMaterial?.mainTexture?.name);
			}
			return Host.scene != "closing";
		});
		Assert.Equal("youwin", Host.scene);
		Assert.Subset(seen, new HashSet<string> { "Bubble1 ", "Bubble2 ", "Bubble3 ", "Bubble4 ", "Guard guard_stunned", "Fox fox_surprised", "Fox fox_dressed", "Stars(Clone) " });
		Assert.Contains(seen, s => s.StartsWith("Fox2 "));
		Assert.Subset(Host.played.ToHashSet(), new HashSet<string> { "Closing: hit", "Closing: die", "Closing: stop" });
	}

	[Fact]
	public void gameOverScreenShowsScoreThenPlaysAgainOrQuits()
	{
		start();
		gameVars.score = 700;
		// Loading directly skips the title and its menu.
		Host.load("gameover");
		go("wait 1");
		Assert.Equal(new[] { "Score: 700" }, Host.labels);
		go("click 200 70");
		Assert.Equal(("title", 0, 3), (Host.scene, gameVars.score, gameVars.lives));
		Host.load("gameover");
		go("click 500 70");
		Assert.True(Host.quit);
	}

	[Fact]
	public void sceneHooksLoadTheNextLevelOrGameOver()
	{
		start();
		foreach (var (method, scene) in new[] { ("next", "level1"), ("dead", "gameover") }) {
			Host.load("youwin");
			// call invokes the public method on YouWin's scripts, and the frame after lets the
			// deferred load run.
			go("call YouWin " + method, "wait 1");
			Assert.Equal(scene, Host.scene);
		}
	}

	[Fact]
	public void debugKeysDropResetAndRun()
	{
		start("click 650 530", "wait 60", "press k", "wait 1");
		Assert.Equal(0.16f, moveLeft.speed, 0.001);
		go("wait 60", "press r");
		Assert.Equal((0, -20, 0), (find("BackgroundA").transform.position.x, find("BackgroundB").transform.position.x, moveLeft.speed));
		Assert.Equal(-8, find("Guard").transform.position.x, 0.2);
		Assert.False(gameControl.running);
		// Host calls put r and s down in the same frame, which the press command cannot do since
		// it runs a frame per key.
		Host.press("r");
		Host.press("s");
		Host.frame();
		Host.release("r");
		Host.release("s");
		Assert.True(gameControl.running);
	}
}

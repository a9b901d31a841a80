/*
 * xUnit tests that drive the game through scripted step strings from the statically imported jobs,
 * then check the Fox's frame names, the speed of moveLeft and the Shelf's collider.
 */
using UnityEngine;
using Xunit;
using static jobs;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class rules {

	[Fact]
	public void framesWrapPauseAndResumeAtTheFirst()
	{
		start("click 650 530", "wait 1");
		string seen = shown("Fox");
		for (int i = 0; i < 30; i++) {
			go("wait 1");
			// Appends a name only when it differs from the last one recorded, so runs of the same
			// frame collapse to one entry.
			if (!seen.EndsWith(shown("Fox"))) {
				seen += " " + shown("Fox");
			}
		}
		Assert.StartsWith("fox_1 fox_2 fox_3 fox_1", seen);
		frameAnimation frames = find("Fox").GetComponent<frameAnimation>();
		frames.showTexture(find("Fox").GetComponent<foxController>().animator.hitFrame);
		go("wait 30");
		Assert.True(frames.isShowingHitFrame());
		frames.resume();
		go("wait 1");
		Assert.Equal("fox_1", shown("Fox"));
	}

	[Fact]
	public void aDropInSpeedStopsAtZero()
	{
		start("click 650 530", "wait 10", "press k", "wait 1");
		Assert.Equal(0.16f, moveLeft.speed, 0.001);
	}

	[Fact]
	public void onePressOfDownDropsThroughOneFloor()
	{
		start("click 650 530", "touch Fox Shelf", "press down", "wait 1");
		Collider2D shelf = find("Shelf").collider2D;
		Assert.False(shelf.enabled);
		// Re-enabled by hand so the later touch, made without pressing down, is checked on its
		// own.
		shelf.enabled = true;
		go("leave Fox Shelf", "wait 1", "touch Fox Shelf", "wait 2");
		Assert.True(shelf.enabled);
	}
}

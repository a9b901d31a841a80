/*
 * Drives the host from typed commands. Each line becomes key presses, a click, a contact change or
 * a script call, plus the frames it needs. show prints every live object with its look, text,
 * collider and velocity, then the labels and sounds. Reading stops at end of input or once a frame
 * has set the quit flag.
 */
using System;
using UnityEngine;

// The start: loads "boot", runs the engine's first frame, then frames on the commands typed on
// standard input.
play.start();
string line;
while (!Host.quit && (line = Console.ReadLine()) != null) {
	play.run(line);
}

/// <summary>
/// One typed command a line; '#' starts a comment.
/// </summary>
public static class play {

	public static void start()
	{
		scenes.register();
		Host.load("boot");
		Host.frame();
	}

	public static void run(string line)
	{
		// Text after the first '#' is dropped and runs of spaces collapse, so "hold up 3  # jump"
		// gives hold, up, 3; a blank or comment-only line does nothing.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		switch (words[0]) {
			case "wait":
				frames(int.Parse(words[1]));
				break;
			case "press":
				hold(words[1], 1);
				break;
			case "hold":
				hold(words[1], int.Parse(words[2]));
				break;
			case "click":
				Host.click(float.Parse(words[1]), float.Parse(words[2]));
				// The host keeps a click for one frame only and clears it at that frame's end, so
				// the frame runs here.
				Host.frame();
				break;
			case "touch":
			case "leave":
				GameObject a = find(words[1]), b = find(words[2]);
				if (a != null && b != null) {
					if (words[0] == "touch") {
						// No frame runs here; scripts hear of the contact on the next frame, so a
						// wait or another command must follow.
						Host.touch(a, b);
					} else {
						Host.leave(a, b);
					}
				}
				break;
			case "call":
				GameObject target = find(words[1]);
				if (target != null) {
					Host.call(target, words[2]);
				}
				break;
			case "show":
				show();
				break;
			default:
				Host.log("unknown command: " + line);
				break;
		}
	}

	static GameObject find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null) {
			Host.log("no active object " + name);
		}
		return found;
	}

	static void frames(int count)
	{
		for (int i = 0; i < count && !Host.quit; i++) {
			Host.frame();
		}
	}

	static void hold(string key, int count)
	{
		// The key counts as newly down only in the first frame and as held for all count frames;
		// press is a hold of one frame.
		Host.press(key);
		frames(count);
		Host.release(key);
	}

	static void show()
	{
		Host.log("scene " + Host.scene + " at " + Time.time.ToString("0.00") + " s");
		foreach (GameObject g in Host.objects) {
			Vector3 at = g.transform.position;
			string text = "  " + g.name + " [" + g.tag + "] (" + at.x.ToString("0.00") + ", " + at.y.ToString("0.00") + ")";
			Renderer look = g.renderer;
			if (look == null) {
				text += " no renderer";
			} else if (!look.enabled) {
				text += " hidden";
			} else if (look.sharedMaterial != null) {
				text += " shows " + (look.sharedMaterial.mainTexture ?? (UnityEngine.Object)look.sharedMaterial).name;
			}
			if (g.GetComponent<GUIText>() != null) {
				text += " text \"" + g.GetComponent<GUIText>().text + "\"";
			}
			if (g.collider2D != null && !g.collider2D.enabled) {
				text += " collider off";
			}
			if (g.rigidbody2D != null) {
				Vector2 v = g.rigidbody2D.velocity;
				text += " velocity (" + v.x.ToString("0.00") + ", " + v.y.ToString("0.00") + ")" + (g.rigidbody2D.isKinematic ? " kinematic" : "");
			}
			Host.log(text);
		}
		Host.labels.ForEach(label => Host.log("  label: " + label.Replace("\n", " / ")));
		Host.log("  played: " + string.Join(", ", Host.played));
		// Clearing after listing means each show names only the sounds played since the last one.
		Host.played.Clear();
	}
}

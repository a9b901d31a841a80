/*
 * Builds every scene and the Resources prefabs in code and hands them to the host. register files
 * the obstacle and pattern prefabs under their Resources paths and a builder per scene name, and
 * Host.load runs that builder later. The builders create plain objects through make, which puts
 * each new object in the current scene, and attach scripts, art and sounds by direct assignment.
 * Prefabs are taken out of the scene list, so they stay as templates across loads.
 */
using UnityEngine;

/// <summary>
/// The host's part: builds each scene and the Resources prefabs in code, as the scene files would.
/// Art and sounds are blank placeholders named after what they stand for.
/// </summary>
public static class scenes {

	public static void register()
	{
		// Must run before the first load, since load looks scenes up by name; resources are built
		// once here and kept, as load clears only scene objects.
		Host.resource("lrgObstacles", obstacle("Boxes"), obstacle("Shelving"));
		Host.resource("smObstacles", obstacle("Box"), obstacle("Bin"));
		// The pattern heights put each pickup at y 2 for PatternA and y 4 for PatternB.
		Host.resource("Patterns", pattern("PatternA", 0), pattern("PatternB", 2));
		Host.register("boot", () => make("Boot").AddComponent<startGame>());
		Host.register("title", () => {
			menuBtns menu = make("Title").AddComponent<menuBtns>();
			menu.btnTexStory = texture("story");
			menu.btnTexEndless = texture("endless");
			menu.btnTexAbout = texture("about");
		});
		Host.register("about", () => make("About").AddComponent<aboutScreen>().btnTexBack = texture("back"));
		Host.register("gameover", () => {
			playAgain screen = make("GameOver").AddComponent<playAgain>();
			screen.btnTexAgain = texture("again");
			screen.btnTexQuit = texture("quit");
		});
		Host.register("youwin", () => make("YouWin").AddComponent<loadSceen>());
		Host.register("level1", () => {
			GameObject opening = make("Opening");
			levelOpening cutscene = opening.AddComponent<levelOpening>();
			opening.AddComponent<AudioSource>();
			// These parts are children of Opening, so they are live only while Opening is.
			cutscene.guard = make("OpeningGuard", 0, opening);
			cutscene.rack = animated("Rack", 0, opening, "rack");
			cutscene.speechBubble = make("Bubble", 0, opening);
			cutscene.black = make("OpeningBlack", 0, opening);
			cutscene.music = clip("opening_music");
			cutscene.jumpSound = clip("jump");
			// Story mode builds the whole running game beside the opening, with closing as the
			// level after it; fox.spawner's object is Game itself.
			foxController fox = game("closing");
			cutscene.fox = fox.gameObject;
			cutscene.game = fox.spawner.gameObject;
		});
		Host.register("endless", () => game("endless"));
		Host.register("closing", () => {
			GameObject guard = animated("Guard", -11, null, "guard");
			GameObject fox = animated("Fox", -8, null, "fox");
			GameObject fox2 = animated("Fox2", 0, null, "fox_dressed");
			GameObject[] bubbles = { make("Bubble1"), make("Bubble2"), make("Bubble3"), make("Bubble4") };
			GameObject black1 = make("Black1"), black2 = make("Black2", 30);
			GameObject closingObject = make("Closing");
			closing cutscene = closingObject.AddComponent<closing>();
			closingObject.AddComponent<AudioSource>();
			cutscene.guard = guard;
			cutscene.fox = fox;
			cutscene.fox2 = fox2;
			cutscene.speechBubble1 = bubbles[0];
			cutscene.speechBubble2 = bubbles[1];
			cutscene.speechBubble3 = bubbles[2];
			cutscene.speechBubble4 = bubbles[3];
			cutscene.black1 = black1;
			cutscene.black2 = black2;
			cutscene.particleContainer = Host.prefab(particles("Stars"));
			cutscene.foxTex1 = texture("fox_surprised");
			cutscene.foxTex2 = texture("fox_dressed");
			cutscene.guardTex = texture("guard_stunned");
			cutscene.music = clip("closing_music");
			cutscene.hitSound = clip("hit");
			cutscene.dieSound = clip("die");
			cutscene.delay = new float[] { 1.0f, 1.0f, 1.0f, 2.0f, 1.0f, 1.0f, 2.0f, 1.0f, 2.0f, 2.0f };
		});
	}

	/// <summary>
	/// The running game: Game with its children, and the fox beside it.
	/// </summary>
	static foxController game(string nextLevel)
	{
		// Game parents the scrolling, wall and score objects but not the fox, so Game's activity
		// does not reach the fox.
		GameObject game = make("Game");
		game.AddComponent<gameControl>();
		csObstacleGenerator generator = game.AddComponent<csObstacleGenerator>();
		game.AddComponent<tempKeyTest>();
		// Spawn sits at x 20 as a child of Game, and its transform is what the generator receives.
		generator.spawnLocation = make("Spawn", 20, game).transform;
		make("BackgroundA", 0, game).AddComponent<moveLeft>();
		// The two backgrounds start 20 apart, A at 0 and B at -20.
		make("BackgroundB", -20, game).AddComponent<moveLeft>();
		GameObject guard = animated("Guard", -8, game, "guard");
		guard.tag = "guard";
		guard.AddComponent<moveGuard>();
		guard.AddComponent<Collider2D>();
		// Floor sits at x 0, y -1 with tag ground; Shelf sits at x 4, y 2 with tag
		// fallThroughGround.
		wall("Floor", "ground", 0, game, -1);
		wall("Shelf", "fallThroughGround", 4, game, 2);
		GameObject rightWall = wall("RightWall", "rightWall", 9, game);
		GameObject guardWall = wall("GuardWall", "Untagged", -10, game);
		GameObject score = make("Score", 0, game);
		score.AddComponent<GUIText>();
		score.AddComponent<updateScore>();
		GameObject lives = make("Lives", 0, game);
		updateLives paws = lives.AddComponent<updateLives>();
		paws.paw1 = make("Paw1", 0, lives);
		paws.paw2 = make("Paw2", 0, lives);
		paws.paw3 = make("Paw3", 0, lives);

		GameObject fox = animated("Fox", 0, null, "fox");
		foxController controller = fox.AddComponent<foxController>();
		fox.AddComponent<Rigidbody2D>();
		fox.AddComponent<Collider2D>();
		fox.AddComponent<AudioSource>();
		// The animator is the frameAnimation that animated attached, now given the hit frame as
		// well.
		controller.animator = fox.GetComponent<frameAnimation>();
		controller.animator.hitFrame = texture("fox_hit");
		controller.spawner = generator;
		// EndBlack starts at x 30 with no parent.
		controller.blackScreen = make("EndBlack", 30);
		controller.rightWall = rightWall;
		controller.guardWall = guardWall;
		controller.nextLevel = nextLevel;
		controller.smog = Host.prefab(particles("Smog")).GetComponent<ParticleSystem>();
		controller.jumpSound = clip("jump");
		controller.landSound = clip("land");
		controller.hitSound = clip("hit");
		controller.dieSound = clip("die");
		controller.musicSound = clip("music");
		return controller;
	}

	static GameObject pattern(string name, float height)
	{
		GameObject pattern = make(name);
		// Unlike the backgrounds, the pattern's mover has remove set.
		pattern.AddComponent<moveLeft>().remove = true;
		make("LargeObstacle", 0, pattern).AddComponent<csObstacleLarge>();
		make("SmallObstacle", 4, pattern).AddComponent<csObstacleSmall>();
		GameObject pickup = make("Pickup", 2, pattern, height + 2);
		csPickup clothes = pickup.AddComponent<csPickup>();
		clothes.matCollection = new Material[] { new Material { name = "shirt" }, new Material { name = "hat" } };
		clothes.pickupPoof = Host.prefab(particles("Poof"));
		pickup.AddComponent<Collider2D>().isTrigger = true;
		pickup.AddComponent<Renderer>();
		// The particles stay at the origin, not at the pickup, because positions are world
		// positions and taking a parent moves nothing.
		particles("Particle System").transform.parent = pickup.transform;
		// Taking the pattern out of the scene takes every child with it.
		return Host.prefab(pattern);
	}

	static GameObject obstacle(string name)
	{
		GameObject obstacle = wall(name, "obstacle", 0, null);
		// Each obstacle gets its own material named in lower case, so Boxes shows boxes.
		obstacle.AddComponent<Renderer>().sharedMaterial = new Material { name = name.ToLower() };
		return Host.prefab(obstacle);
	}

	static GameObject wall(string name, string tag, float x, GameObject parent, float y = 0)
	{
		GameObject wall = make(name, x, parent, y);
		wall.tag = tag;
		wall.AddComponent<Collider2D>();
		return wall;
	}

	static GameObject animated(string name, float x, GameObject parent, string art)
	{
		// Art names gain a frame number, so fox gives fox_1, fox_2 and fox_3, with fps set to 8.
		GameObject g = make(name, x, parent);
		g.AddComponent<Renderer>();
		frameAnimation frames = g.AddComponent<frameAnimation>();
		frames.fps = 8.0f;
		frames.frames = new Texture[] { texture(art + "_1"), texture(art + "_2"), texture(art + "_3") };
		return g;
	}

	static GameObject particles(string name)
	{
		GameObject g = make(name);
		g.AddComponent<ParticleSystem>();
		return g;
	}

	static GameObject make(string name, float x = 0, GameObject parent = null, float y = 0)
	{
		GameObject g = new GameObject(name);
		// The position is set before the parent, and as positions are world positions the given x
		// and y hold wherever the parent sits.
		g.transform.position = new Vector3(x, y, 0);
		if (parent != null) {
			g.transform.parent = parent.transform;
		}
		return g;
	}

	static Texture texture(string name)
	{
		// Each call makes a new texture, so two calls with one name give distinct objects that
		// share only the name; the tests compare by name.
		return new Texture { name = name };
	}

	static AudioClip clip(string name)
	{
		return new AudioClip { name = name };
	}
}

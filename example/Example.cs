// The start: does the engine's part and no more. It registers the game's scenes, built from the
// game's own classes with blank placeholder art, loads scene 0 and plays frames from commands
// typed one a line: wait S, key NAME, click X Y, show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Registers the scene builders, writes an optional level number to selectedLevel, loads scene
	/// 0, then runs commands until Application.Quit sets Engine.quit or input ends. A non-numeric
	/// argument makes int.Parse throw.
	/// </summary>
	public static void Main(string[] args)
	{
		Register();
		// Stands in for the level-select screen, which the game's scripts don't hold.
		if (args.Length > 0)
			PlayerPrefs.SetInt("selectedLevel", int.Parse(args[0]));
		Engine.Load(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries lets repeated spaces pass and turns a blank line into no words,
			// which is skipped below.
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
				continue;
			// The wait command runs Frames(S) frames at 1/60 s each, so "wait 2" runs 120 frames.
			// Because a key or click is cleared at the end of the next frame, a wait must follow
			// it. InvariantCulture reads "0.5" alike under any locale.
			if (word[0] == "wait")
				Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
			else if (word[0] == "key")
				Engine.key = Enum.Parse<KeyCode>(word[1]);
			else if (word[0] == "click")
				Engine.click = new[] { float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture) };
			else if (word[0] == "show")
				Show();
			else
				Console.WriteLine("commands: wait S, key NAME, click X Y, show");
		}
	}

	/// <summary>
	/// Prints the last OnGUI pass, the active objects, the skybox, each sound's play count and the
	/// number of ads shown.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("drawn:");
		foreach (string item in Engine.drawn)
			Console.WriteLine("  " + item);
		Console.WriteLine("objects:");
		foreach (GameObject o in Engine.scene.Where(o => o.activeSelf))
			Console.WriteLine("  " + o.name + " [" + o.tag + "] at " + o.transform.position);
		Console.WriteLine("skybox: " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name));
		foreach (GameObject o in Engine.scene.Where(o => o.GetComponent<AudioSource>() != null))
			Console.WriteLine("sound " + o.name + ": played " + o.GetComponent<AudioSource>().plays);
		Console.WriteLine("ads shown: " + StartAppWrapper.shown);
	}

	public static void Register()
	{
		// Engine.Load calls scenes[index], so a builder must be registered here before any load;
		// an index with no builder throws KeyNotFoundException.
		Engine.scenes[0] = Menu;
		// 1 is the menu's Play, 2 the restart and 3 the next level: each the same level scene.
		Engine.scenes[1] = Engine.scenes[2] = Engine.scenes[3] = Level;
	}

	static void Menu()
	{
		FirstSceneScript menu = new GameObject("Menu").AddComponent<FirstSceneScript>();
		// The GUI stub prints a button by its style's name, so these names make the draw list read
		// "button play" and so on.
		menu.skin = Skin("play", "more games", "unused", "yes", "no");
		menu.backgroung = new Texture { name = "menu background" };
		menu.btnExit = new Texture { name = "exit prompt" };
		new GameObject("Logo").AddComponent<SimpleTurn>();
		new GameObject("Prop").AddComponent<ObjectRotation>();
	}

	static void Level()
	{
		GameObject player = new GameObject("Player");
		// Three guns are made, Gun 0 to Gun 2; the tests expect level 1 to show Gun 1 alone.
		player.AddComponent<GunHanddle>().guns = Enumerable.Range(0, 3).Select(i => new GameObject("Gun " + i)).ToArray();
		FPSInputController input = player.AddComponent<FPSInputController>();

		GameObject level = new GameObject("Level");
		MainGame game = level.AddComponent<MainGame>();
		game.skin = Skin("next", "restart", "main menu", "unused", "unused", "resume", "unused", "unused", "unused", "unused", "unused", "unused", "hud text", "killed", "score");
		game.buttonPause = new Texture { name = "pause window" };
		game.buttonCleared = new Texture { name = "cleared window" };
		game.gameOverBg = new Texture { name = "game over window" };
		game.MainBg = new Texture { name = "dim background" };
		game.redar = level.AddComponent<RadarSystem>();
		game.inputControler = input;
		// Taken out of the scene, so a blast appears only as a copy made by Instantiate.
		game.bombexploin = Engine.Prefab(new GameObject("Bomb blast")).transform;
		game.bombGeneratePoint = new[] { At("Bomb point", 4, 4), At("Bomb point", -4, 4), At("Bomb point", 4, -4), At("Bomb point", -4, -4) };
		game.other = Sound("Bomb sound").gameObject;
		game.source = Sound("Fire sound");
		Fill(game, "skb", 4, i => new Material { name = "level sky " + i });

		HealthBar bar = level.AddComponent<HealthBar>();
		bar.sking = Skin("bar background", "bar");
		bar.EnergyLowsound = Sound("Energy low sound").gameObject;

		GeneratePoints points = level.AddComponent<GeneratePoints>();
		// The prefab is tagged "stag", so its copies are found by tag, and each copy gets clones
		// of its PatrolBehavior and Animation.
		GameObject enemy = Engine.Prefab(new GameObject("Enemy"));
		enemy.tag = "stag";
		enemy.AddComponent<PatrolBehavior>();
		enemy.AddComponent<Animation>();
		points.generateObject = enemy;
		points.secondGenerateObject = Off(new GameObject("Second generator"));
		// Four points stand 10 units out on the axes and one stands at (7, 7); the tests see the
		// first enemy at (10, 0, 0).
		points.generatingPoints = new[] { At("Generating point", 10, 0), At("Generating point", 0, 10), At("Generating point", -10, 0), At("Generating point", 0, -10), At("Generating point", 7, 7) }.Select(o => o.transform).ToArray();
		// Each route ends at the player's own Transform, so an enemy that finishes a route stands
		// on the player.
		points.patrolPoints = new[] { Route(player, 5, 0), Route(player, 0, 5) };
		points.walkAnimationList = new[] { new AnimationClip { name = "walk" } };
		points.runAnimationList = new[] { new AnimationClip { name = "run" } };
		Fill(points, "skb", 5, i => new Material { name = "sky " + i });

		// Twelve paratroopers fill enemy1 to enemy12 at x = i - 6, that is from -5 to 6, with z =
		// 8; they are tagged "stag" and start switched off.
		Fill(level.AddComponent<GeneratePerachuteEnemies>(), "enemy", 12, i => Off(At("Paratrooper", i - 6, 8, "stag")));
	}

	static GUISkin Skin(params string[] styles)
	{
		return new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
	}

	static GameObject At(string name, float x, float z, string tag = "Untagged")
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, 0f, z);
		return o;
	}

	static GameObject Off(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	static AudioSource Sound(string name)
	{
		return new GameObject(name).AddComponent<AudioSource>();
	}

	// A route from one point to the player.
	static GeneratePoints.PatrolPoints Route(GameObject player, float x, float z)
	{
		// The route point is a new scene object, and the player's transform is the last point.
		return new GeneratePoints.PatrolPoints { points = new[] { At("Route point", x, z).transform, player.transform } };
	}

	// Sets the numbered fields name1 to nameN, as the editor's inspector would.
	static void Fill(object target, string name, int count, Func<int, object> make)
	{
		// GetField returns null for a missing field, so a wrong name or count fails at SetValue.
		// Counting starts at 1, so the first field set is name1.
		for (int i = 1; i <= count; i++)
			target.GetType().GetField(name + i).SetValue(target, make(i));
	}
}

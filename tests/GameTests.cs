using System.Linq;
using UnityEngine;
using Xunit;

// Global and the engine are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the start's own scenes and plays them through the stand-in's frame loop.
public class GameTests
{
	static void Load(int scene, int level)
	{
		Example.Register();
		PlayerPrefs.SetInt("selectedLevel", level);
		Global.isPause = false;
		Engine.quit = false;
		Engine.log.Clear();
		Engine.Load(scene);
	}

	// Plays until the first enemy reaches the player.
	static HealthBar UntilAttack()
	{
		// The cap of 1200 frames is 20 seconds, so a level that never attacks fails the assert
		// below instead of hanging.
		for (int n = 0; n < 1200 && !Global.attackOnPlayer; n++)
			Engine.Frame();
		Assert.True(Global.attackOnPlayer);
		return GameObject.Find("Level").GetComponent<HealthBar>();
	}

	static HealthBar UnderAttack(int level)
	{
		Load(1, level);
		return UntilAttack();
	}

	static void TakeAllEnemies()
	{
		// FindGameObjectsWithTag returns only active objects, so an enemy switched off here drops
		// out of later searches and out of the frame loop.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("stag"))
			enemy.SetActive(false);
	}

	// Loads the level and takes each enemy away as it comes, until the spawner has sent them all.
	static void Clear(int level)
	{
		Load(1, level);
		// 6000 frames is 100 seconds; the extra frame after the loop lets OnGUI draw the cleared
		// window that the assert looks for.
		for (int n = 0; n < 6000 && !Global.isSucess; n++)
		{
			Engine.Frame();
			TakeAllEnemies();
		}
		Engine.Frame();
		Assert.True(Drawn("texture cleared window"));
	}

	static void Press(KeyCode key)
	{
		Engine.key = key;
		Engine.Frame();
	}

	static void Click(float x, float y)
	{
		Engine.click = new[] { x, y };
		Engine.Frame();
	}

	/// <summary>
	/// The trailing space keeps "label 0" from matching "label 0/20".
	/// </summary>
	static bool Drawn(string item) { return Engine.drawn.Any(d => d.StartsWith(item + " ")); }
	static GameObject[] Named(string name) { return Engine.scene.Where(o => o.activeSelf && o.name.StartsWith(name)).ToArray(); }
	static string[] Guns() { return Named("Gun").Select(o => o.name).ToArray(); }

	[Fact]
	public void PropsTurnInTheMenu()
	{
		Load(0, 1);
		// One second is 60 frames: the logo turns 20 degrees about y, and the prop turns 10; after
		// the switch to X, x gains 10 while y stays at 10.
		Engine.Run(1f);
		Assert.Equal(20f, GameObject.Find("Logo").transform.eulerAngles.y, 2);
		Transform prop = GameObject.Find("Prop").transform;
		Assert.Equal(10f, prop.eulerAngles.y, 2);
		prop.GetComponent<ObjectRotation>().rotationDirection = ObjectRotation.RotationDirection.X;
		Engine.Run(1f);
		Assert.Equal(10f, prop.eulerAngles.x, 2);
		Assert.Equal(10f, prop.eulerAngles.y, 2);
	}

	[Fact]
	public void StartMenu()
	{
		int ads = StartAppWrapper.shown;
		Load(0, 1);
		// The first frame runs Start, which shows exactly one ad.
		Engine.Frame();
		Assert.Equal(ads + 1, StartAppWrapper.shown);
		Click(600, 300);
		Assert.Contains(Engine.log, line => line.StartsWith("OpenURL https://play.google.com/"));
		Press(KeyCode.Escape);
		Assert.True(Drawn("texture exit prompt"));
		Assert.False(Drawn("button play"));
		Click(480, 240);
		// The extra frame gives OnGUI a pass with the prompt closed, so the play button is drawn
		// again.
		Engine.Frame();
		Assert.True(Drawn("button play"));
		Press(KeyCode.Escape);
		Click(330, 240);
		Assert.True(Engine.quit);
		Load(0, 1);
		Click(600, 160);
		Assert.Equal(1, Engine.loaded);
	}

	[Fact]
	public void LevelSetUpAndHud()
	{
		Load(1, 1);
		Engine.Frame();
		Assert.Equal(new[] { "Gun 1" }, Guns());
		Assert.Same(GameObject.Find("Level").GetComponent<MainGame>().skb1, RenderSettings.skybox);
		Assert.True(Drawn("label 0/20") && Drawn("label 0"));

		UnderAttack(2);
		Assert.Empty(Named("Bomb blast"));
		AudioSource fire = GameObject.Find("Fire sound").GetComponent<AudioSource>();
		AudioSource blast = GameObject.Find("Bomb sound").GetComponent<AudioSource>();
		// Six seconds is 360 frames, and in level 2 that gives two blasts, two blast sounds and
		// six shots, each blast at one of the four bomb points.
		Engine.Run(6f);
		Assert.Equal(2, Named("Bomb blast").Length);
		Assert.Equal(2, blast.plays);
		Assert.Equal(6, fire.plays);
		Vector3[] points = Named("Bomb point").Select(o => o.transform.position).ToArray();
		Assert.All(Named("Bomb blast"), bomb => Assert.Contains(bomb.transform.position, points));
	}

	[Fact]
	public void SpawnerSendsSixEnemiesSevenSecondsApart()
	{
		Load(1, 1);
		Engine.Frame();
		Assert.Equal(new Vector3(10f, 0f, 0f), Assert.Single(GameObject.FindGameObjectsWithTag("stag")).transform.position);
		Press(KeyCode.Escape);
		// The enemy count does not grow during the ten paused seconds; the second enemy comes 6.9
		// seconds after the resume, and six are out 33 seconds later.
		Engine.Run(10f);
		Assert.Single(GameObject.FindGameObjectsWithTag("stag"));
		Press(KeyCode.Escape);
		Engine.Run(6.9f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("stag").Length);
		Engine.Run(33f);
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("stag").Length);

		Load(1, 9);
		Assert.True(GameObject.Find("Level").GetComponent<GeneratePoints>().secondGenerateObject.activeSelf);
	}

	[Fact]
	public void EnemyWalksItsRouteAndAttacksAtItsEnd()
	{
		Load(1, 1);
		Engine.Run(2f);
		GameObject enemy = Assert.Single(GameObject.FindGameObjectsWithTag("stag"));
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("walk"));
		Vector3 at = enemy.transform.position;
		// A little under 2 units from its spawn point, since the enemy is made during the first
		// frame and only walks from the next.
		Assert.InRange(Vector3.Distance(at, new Vector3(10f, 0f, 0f)), 1.95f, 2f);
		Press(KeyCode.Escape);
		Engine.Run(1f);
		Assert.Equal(at, enemy.transform.position);
		Assert.False(Global.attackOnPlayer);
		Press(KeyCode.Escape);
		UntilAttack();
		Assert.Contains(GameObject.Find("Player").transform.position, GameObject.FindGameObjectsWithTag("stag").Select(o => o.transform.position));
	}

	[Fact]
	public void HealthBarDrainsUnderAttack()
	{
		HealthBar bar = UnderAttack(1);
		float length = bar.healthBarLength;
		Engine.Frame();
		// Level 1 drains 0.1 a frame and level 3 drains 0.2, as the second half shows.
		Assert.Equal(length - 0.1f, bar.healthBarLength, 2);
		bar.healthBarLength = 0.05f;
		Engine.Frame();
		Assert.True(Global.attack);
		Assert.True(Drawn("texture game over window"));

		bar = UnderAttack(3);
		AudioSource energy = GameObject.Find("Energy low sound").GetComponent<AudioSource>();
		Assert.Equal(0, energy.plays);
		length = bar.healthBarLength;
		Engine.Frame();
		Assert.Equal(length - 0.2f, bar.healthBarLength, 2);
		Engine.Run(3f);
		Assert.Equal(3, energy.plays);
		// All enemies down between spawns: more are to come, so the level goes on.
		TakeAllEnemies();
		Engine.Frame();
		Assert.False(Global.isSucess);
		bar.healthBarLength = 1000f;
		GeneratePoints spawner = GameObject.Find("Level").GetComponent<GeneratePoints>();
		// The loop waits until the spawner has cancelled WalkOnAtATime, that is, until every enemy
		// has been sent; only with none left does the health adjust below clear the level.
		for (int n = 0; n < 6000 && spawner.IsInvoking("WalkOnAtATime"); n++)
			Engine.Frame();
		TakeAllEnemies();
		bar.AddjustCurrentHealth(2);
		Assert.True(Global.isSucess);
	}

	[Fact]
	public void PauseWindow()
	{
		Load(1, 1);
		Engine.Frame();
		Press(KeyCode.Escape);
		Assert.True(Drawn("texture pause window"));
		Assert.Empty(Guns());
		Press(KeyCode.Escape);
		Assert.False(Drawn("texture pause window"));
		Assert.Equal(new[] { "Gun 1" }, Guns());
		Press(KeyCode.Escape);
		// The middle of the 800 by 480 screen is restart, which loads scene 2, while the button at
		// 540 goes to the menu, scene 0, and shows an ad.
		Click(400, 240);
		Assert.Equal(2, Engine.loaded);
		int ads = StartAppWrapper.shown;
		Press(KeyCode.Escape);
		Click(540, 240);
		Assert.Equal(0, Engine.loaded);
		Assert.Equal(ads + 1, StartAppWrapper.shown);
	}

	[Fact]
	public void GameOverWindow()
	{
		UnderAttack(1).healthBarLength = 0f;
		Engine.Frame();
		Click(400, 240);
		Assert.Contains("Handheld: the loading spinner shows", Engine.log);
		Assert.Equal(2, Engine.loaded);
		UnderAttack(1).healthBarLength = 0f;
		Engine.Frame();
		Click(540, 240);
		Assert.Equal(0, Engine.loaded);
	}

	[Fact]
	public void ClearedWindow()
	{
		Clear(1);
		Click(250, 240);
		Assert.Equal(3, Engine.loaded);
		// Going on from level 1 loads scene 3 and raises both selectedLevel and unlockLevel to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("selectedLevel", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel", 0));
		Clear(3);
		Press(KeyCode.N);
		Assert.Equal(3, Engine.loaded);
		Assert.Equal(4, PlayerPrefs.GetInt("selectedLevel", 0));
		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel", 0));
		Clear(1);
		Click(400, 240);
		Assert.Equal(2, Engine.loaded);
		Clear(1);
		Press(KeyCode.A);
		Assert.Equal(2, Engine.loaded);
		// Replaying an earlier level keeps the levels already unlocked.
		Clear(1);
		Press(KeyCode.N);
		Assert.Equal(2, PlayerPrefs.GetInt("selectedLevel", 0));
		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel", 0));
	}

	[Fact]
	public void ParatroopersDropOnceTheAttackBegins()
	{
		UnderAttack(2);
		Assert.Empty(Named("Paratrooper"));
		Engine.Run(4f);
		// Level 2 drops four paratroopers and level 3 drops all twelve.
		Assert.Equal(4, Named("Paratrooper").Length);
		UnderAttack(3);
		Assert.Empty(Named("Paratrooper"));
		Engine.Run(4f);
		Assert.Equal(12, Named("Paratrooper").Length);
	}
}

/*
 * Checks the game components on the stub engine by building small scenes, running a set number of
 * 0.1 s frames and comparing numbers or logged text with expected values. The helpers Player,
 * Enemy and Lamp build the recurring objects, and captured console output lets facts search what
 * Debug.Log printed.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
	StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a fresh instance for every fact, so this reset of static scene, time scale and
	/// alive flag runs before each; because the state is static, these facts rely on xUnit running
	/// one class's facts one at a time.
	/// </summary>
	public GameTests() {
		Engine.scene.Clear();
		Time.timeScale = 1;
		playerHealth.Isalive = true;
		System.Console.SetOut(output);
	}

	static void Run(int frames) {
		for (int i = 0; i < frames; i++) Engine.Frame(0.1f);
	}

	static playerHealth Player() => new GameObject { tag = "Player" }.AddComponent<playerHealth>();

	static EnemyAi Enemy() {
		new GameObject { tag = "Dspawn" }.transform.position = new Vector3(0, 0, 1000);
		GameObject shot = new GameObject();
		// Out of the scene, the shot is never updated and lives only through the enemy's EnemyFire
		// reference.
		Engine.scene.Remove(shot);
		EnemyAi enemy = new GameObject().AddComponent<EnemyAi>();
		enemy.EnemyFire = shot.AddComponent<Rigidbody>();
		enemy.chanceHit = 1 << 30;
		return enemy;
	}

	static Light Lamp() {
		DarkenLight lamp = new GameObject().AddComponent<DarkenLight>();
		return lamp.myLight = lamp.gameObject.AddComponent<Light>();
	}

	[Fact]
	public void SpawnerClonesEnemiesUntilThePlayerDies() {
		GameObject enemy = new GameObject();
		Engine.scene.Remove(enemy);
		new GameObject().AddComponent<Spawner>().enemy = enemy;
		Run(29);
		Assert.Single(Engine.scene);
		Run(11);
		Assert.Equal(2, Engine.scene.Count);
		playerHealth.Isalive = false;
		Run(40);
		Assert.Equal(2, Engine.scene.Count);
	}

	[Fact]
	public void EnemyDiesAtTheGoalOrAtNoHp() {
		new GameObject { tag = "Dspawn" }.transform.position = new Vector3(0, 0, 10);
		EnemyAi enemy = new GameObject().AddComponent<EnemyAi>();
		enemy.chanceHit = 1;
		Run(1);
		// From z 10 to 0.5 in one 0.1 s frame is 5 units a second, so 20 more frames should bring
		// the enemy to the marker and leave only the marker.
		Assert.Equal(0.5f, enemy.transform.position.z, 4);
		Run(20);
		Assert.Single(Engine.scene);
		enemy = new GameObject().AddComponent<EnemyAi>();
		enemy.Hp = 0;
		Run(1);
		Assert.Single(Engine.scene);
	}

	[Fact]
	public void EnemyShootsThePlayerOnTouchingItAndNeverOnARollOfOne() {
		playerHealth player = Player();
		EnemyAi enemy = Enemy();
		enemy.eShotRate = 0.45f;
		Run(9);
		Assert.Equal(450, player.hp);
		// Player, marker and enemy make three, so one object more is expected after nine frames.
		Assert.Equal(4, Engine.scene.Count);
		enemy.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = enemy.gameObject });
		Assert.Equal(450, player.hp);
		enemy.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = player.gameObject });
		Assert.Equal(400, player.hp);
		enemy.chanceHit = 1;
		Run(5);
		Assert.Equal(400, player.hp);
		Engine.scene.Remove(player.gameObject);
		enemy.chanceHit = 9;
		Run(10);
		Assert.Equal(4, Engine.scene.Count);
	}

	[Fact]
	public void ShotStaysOnThePlayerForPermanence() {
		GameObject player = new GameObject { tag = "Player" };
		Trailmove shot = new GameObject().AddComponent<Trailmove>();
		shot.transform.position = new Vector3(0, 0, 15);
		shot.permanence = 1;
		Run(1);
		// From z 15 to 5 in one 0.1 s frame: the shot is expected to move 10 units toward the
		// player at the origin.
		Assert.Equal(5f, shot.transform.position.z, 4);
		Run(8);
		player.transform.position = new Vector3(3, 0, 0);
		Run(1);
		// The stub's == is exact, so the shot must sit precisely on the player.
		Assert.True(shot.transform.position == player.transform.position);
		Run(3);
		Assert.Single(Engine.scene);
		new GameObject().AddComponent<Trailmove>();
		Engine.scene.Remove(player);
		Run(1);
		Assert.Empty(Engine.scene);
	}

	[Fact]
	public void PlayerHoldsXOffTheGroundAndDiesAtNoHp() {
		playerHealth player = Player();
		player.transform.position = new Vector3(4, 0, 0);
		Run(1);
		Assert.Equal(4f, player.transform.position.x);
		player.transform.position = new Vector3(4, 2, 0);
		Run(1);
		Assert.Equal(0f, player.transform.position.x);
		player.hp = 0;
		Run(1);
		Assert.False(playerHealth.Isalive);
		Assert.Empty(Engine.scene);
		Assert.Contains("you lose", output.ToString());
	}

	[Fact]
	public void EscapePausesEverythingAndResumes() {
		new GameObject().AddComponent<PauseGame>();
		Light light = Lamp();
		Input.keysDown.Add(KeyCode.Escape);
		// Frame fixes deltaTime before any Update runs, so a time scale change made while this
		// frame handles Escape counts only from the next frame; the intensity is read after it for
		// that reason.
		Run(1);
		float intensity = light.intensity;
		Run(3);
		Assert.True(Screen.showCursor);
		Assert.Equal(intensity, light.intensity);
		Input.keysDown.Add(KeyCode.Escape);
		Run(2);
		Assert.False(Screen.showCursor);
		Assert.True(light.intensity < intensity);
	}

	[Fact]
	public void ReticleIsCentredOnThePointer() {
		new GameObject().AddComponent<Reticle>().theReticle = new Texture2D { width = 32, height = 32 };
		Input.mousePosition = new Vector3(400, 100, 0);
		Run(1);
		// The expected values match 400 - 16 = 384 and 600 - 100 - 16 = 484, using half of the 32
		// pixel texture and the stub's 600 pixel screen height.
		Assert.Contains("DrawTexture x 384 y 484 width 32 height 32", output.ToString());
	}

	[Fact]
	public void LightFadesByFadeSpeedPerSecond() {
		Light light = Lamp();
		Run(10);
		// Ten frames are one second at scale 1, so going from 1 to 0.99 is a fade of 0.01 per
		// second.
		Assert.Equal(0.99f, light.intensity, 4);
	}

	[Fact]
	public void MovieShowsOnTheScreenAndPlays() {
		GameObject screen = new GameObject();
		Renderer renderer = screen.AddComponent<Renderer>();
		MovieTexture movie = screen.AddComponent<Movieplayer>().movTexture = new MovieTexture();
		Run(1);
		Assert.Same(movie, renderer.material.mainTexture);
		Assert.Contains("movie plays", output.ToString());
	}
}

/*
 * Builds one scene with a player, an object tagged Dspawn at x -40, an enemy template carrying a
 * shot template, a spawner, a light, a movie screen, a reticle and a pause handler. Each input
 * line then becomes a key press, a pointer move or collisions before a frame, and the resulting
 * state is printed.
 */
using UnityEngine;

// Plays the engine's part: builds the scene, then runs a frame of 0.1 s a line.
class Program {
	static void Main() {
		playerHealth player = new GameObject { tag = "Player" }.AddComponent<playerHealth>();
		new GameObject { tag = "Dspawn" }.transform.position = new Vector3(-40, 0, 0);
		GameObject shot = new GameObject(), enemy = new GameObject(), screen = new GameObject(), camera = new GameObject();
		// Taking both templates out of Engine.scene stops Frame from sending them Start, Update or
		// OnGUI and keeps the template enemy out of the printed count.
		Engine.scene.Remove(shot);
		Engine.scene.Remove(enemy);
		shot.AddComponent<Trailmove>();
		enemy.AddComponent<EnemyAi>().EnemyFire = shot.AddComponent<Rigidbody>();
		new GameObject().AddComponent<Spawner>().enemy = enemy;
		DarkenLight lamp = new GameObject().AddComponent<DarkenLight>();
		Light light = lamp.myLight = lamp.gameObject.AddComponent<Light>();
		screen.AddComponent<Renderer>();
		screen.AddComponent<Movieplayer>().movTexture = new MovieTexture();
		camera.AddComponent<Reticle>().theReticle = new Texture2D { width = 32, height = 32 };
		camera.AddComponent<PauseGame>();
		System.Predicate<GameObject> isEnemy = g => g.GetComponent<EnemyAi>() != null;
		for (string line; (line = System.Console.ReadLine()) != null; ) {
			string[] word = line.Split(' ');
			// A key added here lasts one frame only, since Frame clears Input.keysDown; a mouse
			// line without two numbers throws and ends the loop.
			if (word[0] == "esc") Input.keysDown.Add(KeyCode.Escape);
			if (word[0] == "mouse") Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
			if (word[0] == "bump")
				foreach (GameObject g in Engine.scene.FindAll(isEnemy)) g.SendMessage("OnCollisionEnter", new Collision { gameObject = player.gameObject });
			Engine.Frame(0.1f);
			Debug.Log($"hp {player.hp} enemies {Engine.scene.FindAll(isEnemy).Count} light {light.intensity} paused {Time.timeScale == 0} cursor {Screen.showCursor}");
		}
	}
}

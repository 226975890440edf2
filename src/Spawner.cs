using UnityEngine;

public class Spawner : MonoBehaviour {
	public GameObject enemy;
	public float newSpawnRate = 3f;   //Seconds (Timer code is based on Time.deltatime (seconds), so don't change this  
	float spawntimer; 
	bool gameOn; 		//Is the game currently running?

	void Start () {

	}
	
	void Update () {
		// Spawning stops for good once the player dies, since Isalive is only ever set to false.
		if(playerHealth.Isalive == true){
			
			if (spawntimer>newSpawnRate){ 
				Debug.Log("spawning");
				Instantiate (enemy, transform.position, transform.rotation);
				spawntimer = 0f;
				}
		// The timer grows only while the player lives, so the first spawn comes after newSpawnRate
		// seconds.
		spawntimer += Time.deltaTime; 
	}

	}
}

/*
 * Tracks player hp, which enemies reduce. While hp is positive, x is pinned to zero whenever y is
 * not exactly zero. At zero or below, the player is destroyed and the static Isalive flag is
 * cleared, which stops the spawners.
 */
using UnityEngine;


public class playerHealth : MonoBehaviour {

	public int hp =500 ;
	public static bool Isalive = true;

	// Update is called once per frame
	void Update () {

		if(hp>0){
			
			Vector3 playerPos = this.transform.position;
			if (playerPos.y != 0.0f) {
				playerPos.x = 0.0f;
				transform.position = playerPos;
		}
		
}
		else {
			dieNow();
			endGame();
		}
	}
	void dieNow(){
		DestroyObject(gameObject);
		Isalive = false;
	}
	void endGame()
	{
		Debug.Log("you lose");
	}
}

using UnityEngine;

public class Trailmove : MonoBehaviour {
	//Moves the trail towards the player and destroys it once it has stayed there longer than permanence.
	
	GameObject target;
	public float Blastspeed = 100.0f;
	public float permanence = 10.0f;
	Vector3 targetLoc;
	float distance;
	Vector3 source;
	public float timestillalive;
	
	void Update () {        
		// Looked up every frame; once no object is tagged Player, the trail is destroyed.
		target = GameObject.FindWithTag("Player");
		if (target == null) { DestroyObject(this.gameObject); return; }
			distance = Blastspeed * Time.deltaTime;
		    targetLoc = target.transform.position;
			source = this.transform.position;
			transform.position = Vector3.MoveTowards(source , targetLoc, distance);
		// Once the trail reaches the player it keeps following, and only time spent on the player
		// counts toward permanence.
		if(this.transform.position == target.transform.position){
			timestillalive+=Time.deltaTime;
			if(timestillalive>permanence){
				DestroyObject(this.gameObject);
			}				
		}
	}
}

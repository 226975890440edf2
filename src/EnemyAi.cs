using UnityEngine;

public class EnemyAi : MonoBehaviour {
	public int Hp = 300;
	public Rigidbody EnemyFire;
	public float eShotRate =5.0f;
	float shotTimer;
	public float moveSpeed =5.0f;
	public int damage = 50;
	public int chanceHit = 4;
	GameObject target;
	GameObject goal;
	// Update is called once per frame
	void Update () {

		if (Hp<=0) {
			dieNow();
		}
		EnemyMove ();
		// Fire runs every frame, but shoots only once shotTimer passes eShotRate.
		fire ();
	}
	void OnCollisionEnter(Collision hit){
		if (hit.gameObject.tag =="Player") {
			fire ();
			Debug.Log("Fire on");

		}
	}
	//Enemy moves towards the object tagged "Dspawn" and is destroyed when it reaches it.
	void EnemyMove(){
		goal = GameObject.FindWithTag("Dspawn");
		Vector3 targetLocation = goal.transform.position;
		float distance = moveSpeed * Time.deltaTime;
		Vector3 source = this.transform.position;
		transform.position = Vector3.MoveTowards (source, targetLocation, distance);
		// Exact equality works because MoveTowards lands exactly on the target once within one
		// step.
		if(this.transform.position == goal.transform.position){
			dieNow();
		}

	}
	void fire (){
		target = GameObject.FindWithTag("Player");
		// Random.Range on ints excludes the upper bound, so with chanceHit 4 this gives 1..4 and
		// hits on 3 of 4 rolls.
		int enemycheck = Random.Range(1,chanceHit+1);
		shotTimer += Time.deltaTime;
		if(enemycheck !=1 && shotTimer>eShotRate && target != null){
			//Instantiate the projectile
			Instantiate (EnemyFire, transform.position, transform.rotation);
			// Subtracts damage from the player's hp.
			target.GetComponent<playerHealth>().hp = target.GetComponent<playerHealth>().hp-damage;
		}
		Debug.Log (enemycheck);
		Debug.Log (shotTimer);
		if (shotTimer>eShotRate){
			shotTimer = 0f;
		}
	}
	//dieNow will destroy the object.
	void dieNow(){
		DestroyObject (gameObject);
	}
}

using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	
	public GameObject Ragdoll;

	public static bool dead;

	public float damage = 10f;
	public float hitPoints = 1000f;

	public static int counter = 0;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// With the defaults, 100 bullet hits (1000 / 10) are needed before Die runs.
	/// </summary>
	public void OnTriggerEnter(Collider col){

		// A dead enemy takes no more hits, so Die runs once even when two land in one step.
		if (col.tag=="Bullet" && hitPoints > 0) {
			hitPoints-=damage;

			if(hitPoints <= 0)
				Die();
		}
	}

	/// <summary>
	/// The static counter and alert flag are shared by all enemies, so one death alerts every
	/// soldier.
	/// </summary>
	public void Die(){

		counter ++;

		Destroy (gameObject);
		Check.corpse = Instantiate(Ragdoll, transform.position, transform.rotation) as GameObject;
		dead = true;
		EnemyBehavior.alert = true;
	}
}

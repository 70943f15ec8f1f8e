/*
 * Drives one enemy soldier's patrol and alarm response through a NavMeshAgent and Animator bools.
 * Update either patrols the waypoints or, once the shared alert flag is set, measures distance to
 * Check.corpse and, when close, runs to coverPoint. Run calls Attack when near, which raycasts
 * damage and sets shooting. stopFire clears shooting after three seconds. FixedUpdate plays shots
 * and muzzle flashes while shooting is set.
 */
using UnityEngine;
using System.Collections;

public class EnemyBehavior : MonoBehaviour {
	
	public GameObject[] waypoints;
	public GameObject target;
	public GameObject shootSound;
	public GameObject Alarm;

	int currentFrame;
	private int shootFrames = 12;
	
	public int currentindex;
	
	/// <summary>
	/// Static, so one flag serves every enemy; EnemyHealth.Die sets it, and each instance's Start
	/// clears it again.
	/// </summary>
	public static bool alert = false;
	
	private float variableIdleTimer;
	public float idleTimer = 3f;
	
	private float distanceToPlayer;
	
	[HideInInspector]
	public Color muzzleFlashColor = new Color(1f, 1f, 1f, 0f);
	
	int muzzleCurrentFrame;
	float muzzleFlashReduction = 6.5f;
	
	private int muzzleShootFrames = 3;
	
	public bool shooting;
	
	public Animator soldierAnim;
	
	public float dmgAmt = 5f;
	
	public Transform rayCastEmitter;
	public Transform muzzleFlash;
	
	public Transform aimPoint;
	
	public GameObject coverPoint;
	public GameObject Corpse;
	
	public RaycastHit hit;
	
	public float shootingDelayTimer = 1f;
	
	private NavMeshAgent agent;

	void Start () {

		agent = GetComponent<NavMeshAgent>();
		variableIdleTimer = idleTimer;

		muzzleFlash.GetComponent<Renderer>().enabled = false;

		target = GameObject.FindWithTag("Target");

		alert = false;

		Alarm.SetActive(false);
	}

	void Update () {

		// Within 10 units of the target while not alerted, nothing here changes the agent or
		// animation.
		if(!alert){
			
			Debug.Log("Alert:" + alert);
			distanceToPlayer = Vector3.Distance(transform.position,target.transform.position);

			if(distanceToPlayer >= 10f && !alert){

				agent.SetDestination (waypoints[currentindex].transform.position); 

				agent.stoppingDistance = 0f;
				agent.speed = 1f;

				// Between 0.1 and 1 unit remaining, neither branch runs and the previous animation
				// state stays.
				if(agent.remainingDistance > 1){
					Walk();
					Debug.Log("Walking");
						
				}

				if(agent.remainingDistance <= 0.1f){
					Idle();
					Debug.Log("Idle");
				}			
			}
			
		}

		if (alert) {

			Debug.Log("Alert:" + alert);
			// Check.corpse is the ragdoll that EnemyHealth.Die spawns before setting alert.
			float distancetomarker = Vector3.Distance(transform.position, Check.corpse.transform.position);
			
			Debug.Log(distancetomarker);
			
			if(distancetomarker >= 8f){

				agent.SetDestination (waypoints[currentindex].transform.position); 
				
				agent.speed = 1f;

				if(agent.remainingDistance > 1){
					Walk();
					Debug.Log("Walking");	
				}
				if(agent.remainingDistance <= 0.1f){
					Idle();
					Debug.Log("Idle");
				}			
			}

			if (distancetomarker < 8f) {
				// Run steers toward target, so this sends the soldier to cover; Attack later looks
				// up the tagged Target again.
				target = coverPoint;
				Run();
				return;
			}
			
		}
	}
	void FixedUpdate(){
		
		if(shooting == true){

			// Once the delay reaches zero it is never reset here, so every later physics step
			// while shooting calls EnemyGunShots.
			shootingDelayTimer -= Time.deltaTime;

			if(shootingDelayTimer <= 0f){
				
				Alarm.SetActive(true);
				
				EnemyGunShots();
			}
		}
		
		if(shooting == false){
			muzzleFlash.GetComponent<Renderer>().enabled = false;
		}
	}

	void Walk(){

		soldierAnim.SetBool("Run", false);
		soldierAnim.SetBool("Walk", true);
		soldierAnim.SetBool("Attack", false);
		soldierAnim.SetBool("Idle", false);

		agent.destination = waypoints[currentindex].transform.position; 
	}
	
	void	Attack (){

		target = GameObject.FindGameObjectWithTag ("Target");

		soldierAnim.SetBool("Run", false);
		soldierAnim.SetBool("Attack", true);
		soldierAnim.SetBool("Walk", false);
		soldierAnim.SetBool("Idle", false);
		
		Debug.Log("Gun Attack");

		agent.stoppingDistance = 80f;
		agent.angularSpeed = 200f;
		agent.updateRotation = true;
		
		transform.LookAt(target.transform.position);

		PlayerDamage();
		shooting = true;

	}

	void Idle(){

		soldierAnim.SetBool("Run", false);
		soldierAnim.SetBool("Idle", true);
		soldierAnim.SetBool("Walk", false);
		soldierAnim.SetBool("Attack", false);

		variableIdleTimer -= Time.deltaTime;
		
		// Waypoints cycle: with three, currentindex goes 0, 1, 2, 0 after each idleTimer wait.
		if(variableIdleTimer <= 0){
			
			if(currentindex < waypoints.Length - 1){
				currentindex++;
			}else{
				currentindex = 0;
			}
			
			variableIdleTimer = idleTimer;
		}

	}

	void Run(){

		soldierAnim.SetBool("Run", true);
		soldierAnim.SetBool("Idle", false);
		soldierAnim.SetBool("Walk", false);
		soldierAnim.SetBool("Attack", false);

		agent.stoppingDistance = 1f;
		agent.speed = 2.2f;

		agent.SetDestination(target.transform.position);

		// Each call while within 1.5 units repeats Attack and starts another stopFire coroutine.
		if(agent.remainingDistance < 1.5f){

			Attack();

			StartCoroutine(stopFire());
		}
	}
	
	public IEnumerator stopFire(){
		yield return new WaitForSeconds(3);
		shooting = false;
	}

	void PlayerDamage(){

		// Physics.Raycast without a maximum distance uses only this vector's direction, so the
		// ray's reach is not limited by the 100.
		Vector3 fwd = rayCastEmitter.transform.TransformDirection(Vector3.forward * 100);

		if(Physics.Raycast(rayCastEmitter.transform.position, fwd,out hit)){

			if (hit.collider.gameObject.GetComponent<PlayerHealth>()) {
				Debug.DrawRay(rayCastEmitter.transform.position, Vector3.forward,Color.red);
				// Attack runs every frame, so dmgAmt is dealt per second, whatever the frame rate.
				hit.collider.gameObject.GetComponent<PlayerHealth>().ApplyDamage(dmgAmt * Time.deltaTime);
			}
	
		}
		
	}

	void 	EnemyGunShots(){
		
		// Sound spawns when the counter is 0, then counts 12 down to 0, so one shot per 13 calls.
		if(currentFrame == 0){
			
			Instantiate(shootSound, this.transform.position, this.transform.rotation);
			
			currentFrame = shootFrames;
		}
		else{
			currentFrame--;
		}
		
		// Counter 0 lights the flash and resets it to 3; three dark calls follow, so the flash
		// shows one step in four.
		if(muzzleCurrentFrame == 0 && shooting == true){
			
			muzzleFlash.GetComponent<Renderer>().enabled = true;
			muzzleCurrentFrame = muzzleShootFrames;
			
		}
		else{
			
			muzzleCurrentFrame--;
			muzzleFlash.GetComponent<Renderer>().enabled = false;
		}
	}
}

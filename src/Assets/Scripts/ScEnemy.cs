/*
 * Drives an enemy each frame. It tracks line of sight to the object tagged Player and, while in
 * combat, moves at random among three timed states: find a better spot, shoot and idle. Update
 * clears physics velocity, applies m_movement through Move, refreshes combat status, then acts on
 * the state; melee enemies approach the player instead of repositioning. Start configures the
 * weapon component, which calls back into SetMelee, and player bullets hitting the enemy reduce
 * its ScLife.
 */
using UnityEngine;

public class ScEnemy : MonoBehaviour {
	private const int STATE_FIND_BETTER_SPOT = 0;
	private const int STATE_SHOOT = 1;
	private const int STATE_COMBAT_IDLE = 2;
	public string m_weapon;
	private int m_state = STATE_FIND_BETTER_SPOT;
	/// <summary>
	/// Minimum seconds spent in each state, indexed by the state constants; Start overwrites all
	/// three with random values.
	/// </summary>
	private float[] STATE_TIMES = new float[3] {1f,3f,2f};
	
	private float m_FireCooldown = 2f; 
	
	private AudioSource m_noiseSource;
	private Animator m_animator;
	
	//Death stuff
	public float m_timeToDie;
	private float m_timeOfDeath;
	private bool m_dying;
	
	private bool m_isMelee;
	
	//CombatStuff
	private bool m_inCombat;
	private GameObject m_player; 
	
	public AudioClip[] m_damageNoise;
	//State Changing
	public AudioClip[] m_randomNoise;
	private Vector3 m_movement;
	private float m_lastStateChangeTime;
	private float m_LastFire;
	
	//Better SPot
	private bool m_betterSpotChosen;
	public float m_movespeed;
	private Vector3 randomPos;
	//Combat Stuff
	private float m_PlayerLastSeenTime;
	private float m_waitForPlayerTime = 5.0f;
	
	private bool m_lostSight;
	// Use this for initialization
	void Start () {
		// Each enemy rolls its own durations, e.g. the shoot state lasts between 1.5 and 3.5
		// seconds.
		STATE_TIMES[STATE_FIND_BETTER_SPOT] = Random.Range(0.5f, 1.5f);
		STATE_TIMES[STATE_SHOOT] = Random.Range(1.5f, 3.5f);
		STATE_TIMES[STATE_COMBAT_IDLE] = Random.Range(1.5f, 2.5f);
		m_player = GameObject.FindGameObjectWithTag("Player");
		// SetWeapon calls back into SetMelee, so m_isMelee is set before the first Update.
		GetComponent<ScEnemyWeapon>().SetWeapon(m_weapon);
		m_noiseSource = GameObject.FindGameObjectWithTag("Noise").GetComponent<AudioSource>();
	}
	void MakeNoise(){
		//Random make noise
		if(!m_noiseSource.isPlaying){
			m_noiseSource.gameObject.GetComponent<ScNoise>().RequestPlay(m_randomNoise[Random.Range(0,m_randomNoise.Length)]);
		}
	}
	// Update is called once per frame
	void Update () {
		// Velocity is cleared every frame, so physics does not push the enemy; movement comes only
		// from m_movement in Move.
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		if(!m_dying){
			Move();
		
			UpdateCombatState();
		
			if(m_inCombat){
				MakeNoise();
				switch(m_state){
					case STATE_SHOOT:
						if(!m_isMelee){
							Shoot();
						}else{
							// Melee enemies attack only within 10 units on the horizontal plane
							// and close in when farther away.
							if(Magnitude2D(m_player.transform.position,transform.position) < 10){
								Shoot();
							}else{
								ApproachPlayer();
							}
						}
					break;
					case STATE_FIND_BETTER_SPOT:
						if(m_isMelee){
							if(Random.Range(1,3) < 3){
									ApproachPlayer();
							}
						}else{
							FindBetterSpot();
						}
					
					break;
					case STATE_COMBAT_IDLE:
						if(!m_isMelee){
							Shoot();
						}else{
							ApproachPlayer();
						}
					break;
				}
			}			
		}else{
		//After Dieing
			if(m_timeOfDeath + m_timeToDie < Time.time){
			}
		}
	}
	private void Shoot(){
		
		
		m_movement = Vector3.zero; 
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		//Fire
		if(m_FireCooldown + m_LastFire < Time.time){
			GetComponent<ScEnemyWeapon>().Fire(true);
			GetComponent<ScSpritehandlerEnemy>().Fire();
			m_LastFire = Time.time;
		}
		//Change state maybe
		ChooseNewState();
	}
	public void SetMelee(bool state){
		m_isMelee = state;
	}
	private void CombatIdle(){
		//Don't move
		m_movement = Vector3.zero; 
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		//Change state maybe
		ChooseNewState();
	}
	private bool ICanMoveHere(Vector3 pos){

		return true;
	}
	private void ApproachPlayer(){
		// Within 3 units the direction is not recalculated, but the previous m_movement is kept,
		// so the enemy keeps moving until a state change zeroes it.
		if(Magnitude2D(transform.position,m_player.transform.position) > 3){
			Vector3 dir = (m_player.transform.position - transform.position).normalized;
			m_movement = dir * m_movespeed;
		}
		ChooseNewState();
	}
	/// <summary>
	/// Distance that ignores height, e.g. (0,5,0) to (3,0,4) gives 5.
	/// </summary>
	private float Magnitude2D(Vector3 a, Vector3 b){
		a = new Vector3(a.x,0,a.z);
		b = new Vector3(b.x,0,b.z);
		return (a-b).magnitude;
	}
	
	private void FindBetterSpot(){
		if(!m_betterSpotChosen){
			 // The target is an absolute position with x and z between 3 and 10, not an offset
			 // from the enemy; y keeps the current height.
			 randomPos = new Vector3(Random.Range(3f,10f), transform.position.y, Random.Range(3f,10f));
			m_betterSpotChosen = true;
			//Make Sure they can actually make it there
			
			while(!ICanMoveHere(randomPos)){
				randomPos = new Vector3(Random.Range(3f,10f), transform.position.y, Random.Range(3f,10f));
			}
			
		}else{
			Vector3 difvec = randomPos - transform.position;
			// Arriving within 0.5 units picks the next state at once, without resetting
			// m_lastStateChangeTime.
			if(difvec.magnitude < 0.5f){
				int p = Random.Range(0,3);
				p = Random.Range(0,3);
				m_state = p;
				m_betterSpotChosen = false;
				m_movement = Vector3.zero;
				return;
			}else{
				Vector3 dir = (randomPos - transform.position).normalized;
				m_movement = dir * m_movespeed;
			}
			
			
		}
		ChooseNewState();
	}
	private void ChooseNewState(){
		// Example: entering shoot at t=10 with a 2.4 second duration means the next roll comes on
		// the first call after t=12.4; the roll gives 0 to 2 and can repeat the same state.
		if(m_lastStateChangeTime + STATE_TIMES[m_state] < Time.time){
			m_lastStateChangeTime = Time.time;
			int p = Random.Range(0,3);
			p = Random.Range(0,3);
			m_state = p;
			m_betterSpotChosen = false;
			m_movement = Vector3.zero;
		}
	}
	private void UpdateCombatState(){
		Vector3 difvec = transform.position - m_player.transform.position;
		// Sight checks run only within 30 units; beyond that m_inCombat keeps its last value.
		if(difvec.magnitude < 30){
			Ray ray = new Ray(transform.position,(m_player.transform.position - transform.position).normalized);
			Debug.DrawRay(transform.position,(m_player.transform.position - transform.position).normalized);
			// The inverted mask skips the Enemy layer, so other enemies do not block the ray.
			LayerMask mask = (1 << LayerMask.NameToLayer("Enemy"));
			mask = ~mask;
			RaycastHit hit;
			// Only the first non-enemy hit counts, so a wall between the enemy and the player
			// means the player is unseen.
			Physics.Raycast(ray, out hit, float.PositiveInfinity, mask);
			if(hit.collider != null && hit.collider.tag == "Player"){

				m_inCombat = true;
				m_lostSight = false;
			}else{
				// The loss time is recorded once per loss, so combat ends 5 seconds after the
				// player was last seen, not after the latest failed check.
				if(!m_lostSight){
					m_lostSight = true;
					m_PlayerLastSeenTime = Time.time;
				}
				
				if(m_PlayerLastSeenTime + m_waitForPlayerTime < Time.time){
					m_inCombat = false;
					m_movement = Vector3.zero;
				}
			}
		}
	}
	public void GetDamaged(){
		ScSpritehandlerEnemy sprhand = GetComponent<ScSpritehandlerEnemy>();
		if(sprhand != null){
			sprhand.GetDamaged();
			GetComponent<AudioSource>().PlayOneShot(m_damageNoise[Random.Range(0,m_damageNoise.Length)] );
		}
	}
	public void Die(){
		m_dying = true;
		ScSpritehandlerEnemy sprhand = GetComponent<ScSpritehandlerEnemy>();
		if(sprhand != null){
			sprhand.Die();
			m_timeOfDeath = Time.time;
			// Turning off the collider and making the body kinematic stops further hits and
			// physics; both happen only when a sprite handler exists.
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}
	private void Move(){
		transform.position += m_movement;
		GetComponent<ScSpritehandlerEnemy>().updateMovement(m_movement);
		GetComponent<ScEnemyWeapon>().SetDirection(m_movement);
	}
	
	void OnTriggerEnter(Collider other) {
		// Only bullets not flagged as enemy fire can hurt, and the bullet is removed only if this
		// object has ScLife.
		if(other.tag == "Bullet" && !other.GetComponent<ScPistolBullet>().m_fromEnemy){
			ScLife life = GetComponent<ScLife>();
			if(life != null){
				life.Damage(other.GetComponent<ScPistolBullet>().m_damage);
				other.GetComponent<ScPistolBullet>().Die();
			}
		}
	}
}

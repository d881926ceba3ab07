/*
 * Runs a boss enemy as a timed state machine that Update drives each frame. Until Init is called
 * the state is zero, which is Idle, so it does nothing. After Init it walks, then randomly either
 * flexes, firing one large shot at the player, or makes a ball, spawning laser projectiles below
 * itself; both return to walking. The field state_do_once is shared by all states and runs each
 * state's entry setup once; every transition sets it back to true. Die sets m_dead, so Update
 * stops the state machine and calls Deathanim every frame instead.
 */
using UnityEngine;

public class ScBean : MonoBehaviour {
	
	private const int STATE_IDLE = 0;
	private const int STATE_WALK = 1;
	private const int STATE_MAKE_BALL = 2;
	private const int STATE_FLEX = 3;
    /// <summary>
    /// Time the current state began; each state compares it with its own WAIT constant to decide
    /// when to leave.
    /// </summary>
    private float stateEnterTime;

	/// <summary>
	/// Minimum number of seconds between two random noise clips in MakeNoise.
	/// </summary>
	public float m_noiseDelay = 0.0f;
	private float m_lastNoise = 0.0f;

	public Transform m_flexProjectile;
	private GameObject m_player;
	private Vector3 m_initPos;

	public const float STATE_FLEX_WAIT = 2.0f;
	public const float STATE_WALK_WAIT = 1.0f;
	public const float STATE_MAKE_BALL_WAIT = 2.7f;

	public float m_speed;
	public float m_flexProjectileSpeed;
	public float m_ballRadius;
	public Transform m_laserProj;
	public Transform m_explosion;

	public int m_flexProjDamage;

	private bool m_dead = false;

	private int state;

	private bool m_init = false;


	public AudioClip m_explosionSound;
	public AudioClip m_deathSound;
	public AudioClip[] m_noise;

    public Transform m_door;
	// Use this for initialization
	void Start () 
	{
		m_player = GameObject.FindGameObjectWithTag("Player");
		m_initPos = transform.position;
	}

	private void Idle()
	{

	}

    private void Walk()
    {
        if (state_do_once)
        {
            GetComponent<Animator>().SetTrigger("flex");
            state_do_once = false;
            Vector3 temp_dir = (m_player.transform.position - transform.position).normalized;
            // Jitters the aim by adding up to ±1 to x and z; for example (1,0,0) plus (-0.5, 0,
            // 0.3) gives (0.5,0,0.3), which is then normalized.
            m_chosen_dir = new Vector3(temp_dir.x + Random.Range(-1.0f, 1.0f), temp_dir.y, temp_dir.z + Random.Range(-1.0f, 1.0f)).normalized;
            // Y is zeroed after normalizing, so when the player is higher or lower the flat step
            // is shorter than m_speed.
            m_chosen_dir = new Vector3(m_chosen_dir.x, 0, m_chosen_dir.z);
        }
        // Moves m_speed units along the chosen direction every frame while walking.
        transform.position += m_chosen_dir * m_speed;

        if (stateEnterTime + STATE_WALK_WAIT < Time.time)
        {
            // The int Random.Range excludes its maximum, so this yields 2 or 3: MakeBall or Flex,
            // never Idle or Walk.
            state = Random.Range(STATE_MAKE_BALL, STATE_FLEX + 1);
            stateEnterTime = Time.time;
            state_do_once = true;
        }
    }

    private Vector3 m_chosen_dir;
    private bool state_do_once = true;

	void MakeNoise()
	{
		// Noise plays only after Init and while alive.
		if(!m_dead && m_init)
		if(m_lastNoise + m_noiseDelay < Time.time)
		{
			GetComponent<AudioSource>().PlayOneShot(m_noise[Random.Range(0, m_noise.Length)]);
			m_lastNoise = Time.time;
		}
	}

    private void Flex()
    {
        if (state_do_once)
        {
            GetComponent<Animator>().SetBool("flexing", true);
            state_do_once = false;
        }
        if (stateEnterTime + STATE_FLEX_WAIT < Time.time)
        {
            // After STATE_FLEX_WAIT seconds, one shot is aimed at where the player is now and
            // scaled up ten times. It is marked as from an enemy, so the OnTriggerEnter below
            // ignores it.
            Transform proj = Instantiate(m_flexProjectile);
            Vector3 dir = (m_player.transform.position - transform.position).normalized;
            proj.transform.position = transform.position;
            proj.GetComponent<ScPistolBullet>().Fire(dir, m_flexProjectileSpeed);
            proj.GetComponent<ScPistolBullet>().m_fromEnemy = true;
            proj.GetComponent<ScPistolBullet>().m_fromBean = true;
            proj.GetComponent<ScPistolBullet>().m_damage = m_flexProjDamage;
            proj.localScale *= 10;
            state = STATE_WALK;
            stateEnterTime = Time.time;
            state_do_once = true;
            GetComponent<Animator>().SetBool("flexing", false);
        }
    }

    private void MakeBall()
    {
        if (state_do_once)
        {
            GetComponent<Animator>().SetBool("makingball", true);
            state_do_once = false;
            GetComponent<AudioSource>().PlayOneShot(m_explosionSound);
        }
        // Spawns one laser projectile every frame of this state, 20 units below, at a random x and
        // z offset within ±m_ballRadius.
        Transform proj = Instantiate(m_laserProj);
        Vector3 pos = new Vector3(transform.position.x + Random.Range(-m_ballRadius, m_ballRadius), transform.position.y - 20.0f, transform.position.z + Random.Range(-m_ballRadius, m_ballRadius));
        proj.transform.position = pos;

        if (stateEnterTime + STATE_MAKE_BALL_WAIT < Time.time)
        {
            Transform explosion = Instantiate(m_explosion);
            // Explosion appears 10 units below the bean when the state ends.
            explosion.transform.position = transform.position - new Vector3(0, 10, 0);
            state = STATE_WALK;
            stateEnterTime = Time.time;
            state_do_once = true;
            GetComponent<Animator>().SetBool("makingball", false);
        }
	}

	/// <summary>
	/// Enters Walk with a fresh start time and enables MakeNoise.
	/// </summary>
	public void Init(){
        state = STATE_WALK;
        stateEnterTime = Time.time;
		m_init = true;
	}

	public void Damage()
	{
		GetComponent<Animator> ().SetTrigger ("damaged");
	}

	public void Die()
	{
		GetComponent<AudioSource>().PlayOneShot(m_deathSound);
        // Opens the linked door on death; m_dead also keeps MakeNoise silent.
        m_door.GetComponent<ScDoor>().ForceOpen();
		m_dead = true;
        GetComponent<Animator>().SetTrigger("died");
	}

	public void Deathanim() 
	{
		// Called every frame once dead: collider and gravity off, a random ±0.3 shake on x and z,
		// and a sink of 0.03 per frame.
		GetComponent<BoxCollider> ().enabled = false;
		GetComponent<Rigidbody>().useGravity = false;
		transform.position +=  new Vector3(Random.Range(-0.3f,0.3f ),0,Random.Range(-0.3f,0.3f));
		transform.position -=  new Vector3(0,0.03f,0);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Bullet")
		{
			// Only bullets not marked m_fromEnemy hurt the bean; each one that hits is told to
			// Die.
			if(!other.GetComponent<ScPistolBullet>().m_fromEnemy)
			{
				GetComponent<ScLife>().Damage(other.GetComponent<ScPistolBullet>().m_damage);
				other.GetComponent<ScPistolBullet>().Die();
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
        print(state);
		MakeNoise();
		if(!m_dead)
			switch(state)
			{
				case STATE_IDLE:
				Idle();
				break;
				case STATE_WALK:
				Walk();
				break;
				case STATE_FLEX:
                Flex();
				break; 
				case STATE_MAKE_BALL:
                MakeBall();
				break;
			}else
				Deathanim();
	}
}

using System;
using System.Globalization;
using UnityEngine;

public class ScWeapon : MonoBehaviour {
    //the graphic information of the projectile
	public GameObject m_projectile;
	//the waiting time 
	public float m_fireSpeed;
	//the speed of the projectile
	public float m_projectileSpeed;
	//The current ammunition
	public float m_ammo;
	//The projectile type
	public int m_projectile_type;
	//array of different melee hits
	public AudioClip[] m_meleeHit;
	//array of different melee misses
	public AudioClip[] m_meleeMiss;
    //AudioClip of the pistol shot
	public AudioClip m_pistolFire;
    //array of the different laser sound
	public AudioClip[] m_laserFire;
    //the impact location of the melee
	public Transform m_hit;
    //offset to the player hand
    public Vector3 m_projectile_offset;
    //the time after which you can shoot again.
	public float m_cooldown = 5.5f;
    ///is the weapon to fire by singleshot/hold or automatic 
	public bool m_singleShot = true;
    //is the projectile instant or there is a travel time
    public bool m_instantBullet = true;
    
    /// <summary>
    /// Starts at 0, so the first shot is allowed once Time.time exceeds m_cooldown.
    /// </summary>
    private float m_firetime;
    private int m_damage;
    private bool m_waitForKeyRelease;
    public GameObject m_arms; //reference to the ScUiArms reference

	// Use this for initialization
	void Start () {
	
	}
    
    public void SetWeapon(string type)
	{
		//the file of the weapon type in the Resources folder
		String path = "Weapons/" + type;
		//loads and reads the file
		string[] text = Resources.Load<TextAsset> (path).text.Split ('\n');
		//get string of the weapon spirte in the UI

		string sprite = text [0];
		//set sprite in the UI
		GetComponentInChildren<ScUiArms> ().SetWeapon (type);
		//cooldown of the weapon
		m_cooldown = float.Parse(text [1], CultureInfo.InvariantCulture.NumberFormat);
		//classification if the weapon is singleshot only
		m_singleShot = Convert.ToBoolean (text [2]);
		//the damage the weapon is doing
		m_damage = Int32.Parse(text [3]);
		//type of the projectile
		m_projectile_type = Int32.Parse(text [4]);
	}
	//fires in specific time cycles
	public void Fire(bool keyInput)
	{
        //singleshoot is handled seperatly because of the holding of the button
		if(m_singleShot)
		{
			//if you pushed the button and not have pushed it for the last time
			if(keyInput && !m_waitForKeyRelease)
            {
                //if you can fire
                if (m_firetime + m_cooldown < Time.time)
                {
                    FireBullet();
                    // Latches after a shot. The latch clears only on a frame without input, so
                    // holding the key fires once. If the cooldown has not passed, the latch stays
                    // open and the shot fires as soon as it does while the key is still held.
                    m_waitForKeyRelease = true;
                }
			}
			//if you didnt push the button, you can push it definatly again
			else if(!keyInput)
			{
				m_waitForKeyRelease = false;
			}
		}
		else
		{
            //if you can fire
			if(keyInput && m_firetime + m_cooldown < Time.time)
            {
                // Holding the key fires at most once per m_cooldown seconds; e.g. 0.2 gives about
                // five shots per second.
                FireBullet();
            }
		}
	}
    //The actual fire, it differes to the type of the bullet
	private void FireBullet()
	{
        //Fire the arms, to be sure that the sprite is definatly in the current state
        m_arms.GetComponent<ScUiArms>().Fire();
        //pistol bullet is instantiated, flies accross the room by the master-class
		if(m_projectile_type == 1)
		{
			//create new bullet
            GameObject temp_bullet = Instantiate(m_projectile);
            //bullet is accelerated by bullet class
            temp_bullet.GetComponent<ScPistolBullet>().Fire(Camera.main.transform.forward, m_projectileSpeed);
			//the position for the bullet is calculated based on the player position
            temp_bullet.transform.position = Camera.main.transform.position + Camera.main.transform.forward * 1.5f - m_projectile_offset;
            //give the bullet the weapons damage
            temp_bullet.GetComponent<ScPistolBullet>().setDamage(m_damage);
			//play a random laser sound
            GetComponent<AudioSource>().PlayOneShot(m_laserFire[UnityEngine.Random.Range(0, m_laserFire.Length)]);
            //update last fire
            m_firetime = Time.time;
			return;
		}//instant bullets are pistol-types that hits where you are pointing at
		else if(m_projectile_type == 2)
		{
			Ray r = new Ray(transform.position, Camera.main.transform.forward);
			// Masks out the Player layer so the ray cannot stop on the player's own collider. The
			// range is unlimited.
			LayerMask mask = 1 << LayerMask.NameToLayer("Player");
			mask = ~mask;
			RaycastHit hit;
			// The return value is ignored. On a miss, hit keeps its default and hit.collider is
			// null.
			Physics.Raycast(r, out hit, float.PositiveInfinity, mask.value);
			//if you find an enemy, set life to damage
			m_firetime = Time.time;
			GetComponent<AudioSource>().PlayOneShot(m_pistolFire);
			if(hit.collider != null)
			{
				if(hit.collider.tag == "Enemy")
				{
					ScLife l = hit.collider.GetComponent<ScLife>();
					if(l != null)
					{
						l.Damage(m_damage);
						//create hit sprite on point
						Transform hit_sprite = Instantiate(m_hit);
						hit_sprite.transform.position = hit.point;
					}
				}
			}
		}
		else if(m_projectile_type == 3)
		{
			MeleeAnimation();
			//find for collider by an interaction-ray "transform.position" and "Camera.main.transform.forward" from the player
			Ray r = new Ray(transform.position, Camera.main.transform.forward);
			LayerMask mask = 1 << LayerMask.NameToLayer("Player");
			mask = ~mask;
			RaycastHit hit;
			Physics.Raycast(r, out hit, float.PositiveInfinity, mask.value);
            //update last fire
			m_firetime = Time.time;
            //found collider of an enemy, deal damage and create graphic representation
			if(hit.collider != null)
			{
				// Melee reach is a horizontal distance under 5 units to the hit object's origin,
				// not to the hit point. Height is ignored.
				if(hit.collider.tag == "Enemy" && Magnitude2D(transform.position, hit.collider.transform.position) < 5)
				{
					ScLife l = hit.collider.GetComponent<ScLife>();
					if(l != null)
					{
						GetComponent<AudioSource>().PlayOneShot(m_meleeHit[UnityEngine.Random.Range(0, m_meleeHit.Length)]);
						l.Damage(m_damage);
						//create hit sprite on point
						Transform hit_sprite = Instantiate(m_hit);
						hit_sprite.transform.position = hit.point;
						// Returning here skips the miss sound, which every other path plays.
						// m_meleeMiss needs at least one clip.
						return;
					}
				}
			}
			//play a random miss sound
			GetComponent<AudioSource>().PlayOneShot(m_meleeMiss[UnityEngine.Random.Range(0, m_meleeMiss.Length)]);
		}
		else
		{//safety condition
			Debug.LogWarning(name + " Faulty projectile type: " + m_projectile_type);
		}
	}

	//calculate the distance
	private float Magnitude2D(Vector3 a, Vector3 b)
	{
		// Distance in the XZ plane only; e.g. (0,5,0) and (3,0,4) give 5.
		a = new Vector3 (a.x, 0, a.z);
		b = new Vector3 (b.x, 0, b.z);

		return (a-b).magnitude;
	}

    
    //activates the melee-animation stub
	private void MeleeAnimation()
	{
	}
	// Update is called once per frame
	void Update () {
	
	}
}

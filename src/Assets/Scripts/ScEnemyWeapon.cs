/*
 * Handles an enemy's attack. SetWeapon reads a text resource under Weapons/ for the cooldown,
 * single-shot flag, damage and projectile type, then tells ScEnemy whether it is melee. Fire
 * shoots only once the cooldown has passed since the last shot. FireBullet then branches on type:
 * 1 spawns a projectile aimed at the player, 2 damages the player at once if a ray reaches them,
 * and 3 does the same only within 7 horizontal units.
 */
using UnityEngine;

using System.Globalization;

public class ScEnemyWeapon : MonoBehaviour {
	public GameObject m_projectile;
	
	public float m_fireSpeed;

	public float m_ammo;
	private Vector3 m_direction;
	private float m_firetime;
	
	public int m_projectile_type;
	
	public AudioClip m_laserSound;
	
	private int m_damage;
	
	private bool m_waitForKeyRelease;
	
	private GameObject m_player;
	
	public float m_cooldown = 5.5f;
	public bool m_singleShot = true;
	//1 bullet
	//2 instant
	//3 melee
	public bool m_instantBullet = true;
	// Use this for initialization
	void Start () {
		m_player = GameObject.FindGameObjectWithTag("Player");
	}
	public void SetWeapon(string type){
		string filepath = "Weapons/"+type;
		string[] lines = Resources.Load<TextAsset>(filepath).text.Split('\n');
		string name = lines[0];
		// The invariant culture makes "0.8" parse with a decimal point whatever the machine
		// locale.
		m_cooldown = float.Parse(lines[1], CultureInfo.InvariantCulture.NumberFormat);
		m_singleShot = System.Convert.ToBoolean(lines[2]);
		m_damage = int.Parse(lines[3]);
		m_projectile_type = int.Parse(lines[4]);
		GetComponent<ScEnemy>().SetMelee(m_projectile_type == 3);
		
	}
	public void Fire(bool keyInput){
		if(m_singleShot){
			// m_firetime is set inside FireBullet, so the cooldown counts from the last actual
			// shot.
			if(m_firetime + m_cooldown < Time.time){
				FireBullet();
			}else{
				if(!keyInput){
					
				}
			}
			
		}else{
			if(m_firetime + m_cooldown < Time.time){
				FireBullet();
			}
		}
	}
	
	public void SetDirection(Vector3 newdir){
		m_direction = newdir.normalized;
	}
	
	private void FireBullet(){
		
		if(m_projectile_type == 1){
			print("Firing Bullet");
			//BULLET
			GameObject bullet = GameObject.Instantiate(m_projectile);
			 Vector3 dir = (m_player.transform.position - transform.position).normalized;
			bullet.GetComponent<ScPistolBullet>().Fire(dir, 0.5f);

			bullet.GetComponent<ScPistolBullet>().m_fromEnemy = true;
			
			GetComponent<AudioSource>().PlayOneShot(m_laserSound);
			
			// The position is set after Fire: 0.6 below the enemy and half a unit along the last
			// movement direction, with no horizontal offset when the enemy is still.
			bullet.transform.position = transform.position - new Vector3(0,0.6f,0)+m_direction*0.5f;
			bullet.GetComponent<ScPistolBullet>().setDamage(m_damage);
			m_firetime = Time.time;
		}else if(m_projectile_type == 2){
			//Insta Ray
			Ray ray = new Ray(transform.position, m_player.transform.position - transform.position);
			// The ray ignores the Enemy layer, so only walls or the player can stop it.
			LayerMask mask = (1 << LayerMask.NameToLayer("Enemy"));
			mask = ~mask;
			RaycastHit hit;
			Physics.Raycast(ray, out hit, float.PositiveInfinity, mask);
			m_firetime = Time.time;
			if(hit.collider != null && hit.collider.tag == "Player"){
				ScLife lf = hit.collider.GetComponent<ScLife>();
				if(lf != null){
					lf.Damage(m_damage);
				}
			}else{
			
			}
		}else if(m_projectile_type == 3){
			//Melee
			Ray ray = new Ray(transform.position,m_player.transform.position - transform.position);
			
			LayerMask mask = (1 << LayerMask.NameToLayer("Enemy"));
			mask = ~mask;

			RaycastHit hit;
			Physics.Raycast(ray, out hit, float.PositiveInfinity, mask);
			m_firetime = Time.time;
			if(hit.collider != null && hit.collider.tag == "Player"){
				print(hit.collider.name);
				// Range is measured on the horizontal plane from the main camera's position, not
				// from the hit collider.
				if(Magnitude2D(Camera.main.transform.position,transform.position) < 7){
				print("Close Enough");
					ScLife lf = hit.collider.GetComponent<ScLife>();
					if(lf != null){
					print("Damaging");
						lf.Damage(m_damage);
					}
				}
			}else{
			
			}
		}else{
			Debug.LogWarning(name + " Faulty projectile type: "+m_projectile_type);
		}
	}
				private float Magnitude2D(Vector3 a, Vector3 b){
			a = new Vector3(a.x,0,a.z);
			b = new Vector3(b.x,0,b.z);
			return (a-b).magnitude;
		}
	// Update is called once per frame
	void Update () {
	}
}

/*
 * Moves a bullet in a straight line each frame once Fire sets its direction and speed. It is
 * destroyed when it gets more than 100 units from the main camera, or when it touches Terrain
 * unless m_fromBean is set. Die stops it, triggers the Animator's dead state, and removes it
 * m_timeToDie seconds later.
 */
using UnityEngine;

public class ScPistolBullet : MonoBehaviour {
	public float m_bulletSpeed;
	private Vector3 m_direction;
	public int m_damage;
	private bool m_dead = false;
	private float m_timeOfDeath;
	public float m_timeToDie;
	public bool m_fromEnemy;
	public bool m_fromBean;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(!m_dead){
			// Speed is in units per frame and is not scaled by frame time.
			transform.position += m_direction * m_bulletSpeed;
			Terminate();
		}else{
			if(m_timeToDie + m_timeOfDeath < Time.time){
				Destroy(this.gameObject);
			}
		}
	}
	
	public void Fire(Vector3 direction, float speed){
		m_bulletSpeed = speed;
		m_direction = direction;
	}
	public void setDamage(int amount){
		m_damage = amount;
	}
	
	private void Terminate(){
		if(!m_dead){
			Vector3 dist = transform.position - Camera.main.transform.position;
		
			if(dist.magnitude > 100f){
				Destroy(this.gameObject);
			}
		}
	}
	
	public void Die(){
		m_timeOfDeath = Time.time;
		GetComponent<Animator>().SetTrigger("dead");
		m_dead = true;
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Terrain" && !m_fromBean){
			Destroy(this.gameObject);
		
		}
	}
}

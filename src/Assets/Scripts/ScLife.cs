using UnityEngine;

public class ScLife : MonoBehaviour {

	// Use this for initialization
	public int m_hp;
	public int m_maxHp;
	private ScUiFace m_face;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Heal(int amount){
		m_hp += amount;
		if(m_hp > m_maxHp){
			m_hp = m_maxHp;
		}
	}
	//Damage entity with this script
	public void Damage(int amount){
		m_hp -= amount;
		
		if(m_hp < 0){
			Death();
		}else{
			ScEnemy enemy = GetComponent<ScEnemy>();
			if(enemy != null){
				enemy.GetDamaged();
			}
			
			ScBean bean = GetComponent<ScBean>();
			if(bean != null){
				bean.Damage();
			}
		}
		//Particle Effect
		ScDamageEffect effect = GetComponentInChildren<ScDamageEffect>();
		if(effect != null){
			effect.PickUpEffect();
		}
	}
	public int GetHp(){
		return m_hp;
	}
	//Entity with script has died
	private void Death(){
		ScEnemy enemy = GetComponent<ScEnemy>();
		if(enemy != null){
			enemy.Die();
			return;
		}
		ScPlayer player = GetComponent<ScPlayer>();
		if(player != null){
			player.Die();
		}
		
		ScBean bean = GetComponent<ScBean>();
		if(bean != null){
			bean.Die();
		}
	}
}

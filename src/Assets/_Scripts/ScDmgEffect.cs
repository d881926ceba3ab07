/*
 * Damage effect that shows a random sprite, is pushed once by an impulse, and destroys itself
 * after its lifetime.
 */
using UnityEngine;


public class ScDmgEffect : 
MonoBehaviour {
	
	public Vector3 m_force;
	public Sprite[] m_sprites = new Sprite[2];
	public float m_lifeTime;
	private float m_creationTime;

	
	// Use this for initialization
	void 
Start () {
		
print("DmgEffect created at "+transform.position);
		// Integer Range excludes 2, so only elements 0 and 1 are used.
		GetComponent<
SpriteRenderer>().sprite = m_sprites[Random.Range(0,2)];
		GetComponent<
Rigidbody>().AddForce(m_force, 
ForceMode.Impulse);
		m_creationTime = 
Time.time;
	}
	
	// Update is called once per frame
	void 
Update () {
	
if ((m_creationTime+ m_lifeTime) < 
Time.time) {
		Destroy(gameObject);	
}
	}
	
}

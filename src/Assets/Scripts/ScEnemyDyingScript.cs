using UnityEngine;

public class ScEnemyDyingScript : MonoBehaviour {
	private float m_spawnTime;
	private float m_removalTime = 3f;
	// Use this for initialization
	void Start () {
		m_spawnTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(m_spawnTime + m_removalTime  < Time.time){
			Destroy(this.gameObject);
		}
	}
}

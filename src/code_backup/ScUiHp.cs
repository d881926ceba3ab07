using UnityEngine;

public class ScUiHp : MonoBehaviour {

	GameObject m_player;
	ScLife m_life;

	// Use this for initialization
	void Start () {
		m_player = GameObject.FindGameObjectWithTag("Player");
		if (m_player != null)
						m_life = m_player.GetComponent<ScLife> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (m_life != null) {
			int hp = m_life.GetHp();
			GetComponent<TextMesh>().text = "" + hp;
				}
	}
}

/*
 * Picks the face sprite from the player's hit points each frame. Damage(), which ScPlayer calls
 * when an enemy bullet hits, first shows the damaged face for m_waitTime seconds.
 */
using UnityEngine;

public class ScUiFace : MonoBehaviour {

	private ScLife m_player_life;
	//Sprites
	public Sprite m_face_good;
	public Sprite m_face_medium;
	public Sprite m_face_bad;
	public Sprite m_face_dead;
	public Sprite m_face_damaged;

	bool m_damaged;

	float m_timeDamaged;

	public float m_waitTime;

	// Use this for initialization
	void Start () {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player != null)
				m_player_life = player.GetComponent<ScLife> ();
	}

	public void Damage()
	{
		m_damaged = true;
		m_timeDamaged = Time.time;
	}

	// Update is called once per frame
	void Update () {

		// If no object tagged Player was found at start, the sprite is never changed.
		if (m_player_life != null) {
			if(m_damaged)
			{
				GetComponent<SpriteRenderer>().sprite = m_face_damaged;
				// A new hit resets this timer, so repeated hits keep the damaged face.
				if(m_timeDamaged + m_waitTime < Time.time)
					m_damaged = false;
			}
			else
			{
				int life = m_player_life.GetHp();

				//Decide which sprite has to be changed
				if (life > 80) {
					GetComponent<SpriteRenderer>().sprite = m_face_good;
				} else if (life > 50) {
					GetComponent<SpriteRenderer>().sprite = m_face_medium;
				} else if (life > 0) {
					GetComponent<SpriteRenderer>().sprite = m_face_bad;
				} else {
					GetComponent<SpriteRenderer>().sprite = m_face_dead;
				}
			}
		}
	}
}

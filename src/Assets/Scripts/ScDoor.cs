/*
 * Moves a door object up from its starting height to a raised height and back down, using four
 * states. Open and ForceOpen start the rise and play the open sound. Update then moves the door by
 * m_speed each frame and snaps it to the limit it passes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScDoor : MonoBehaviour {
	private const int STATE_OPEN = 0;
	private const int STATE_OPENING = 1;
	private const int STATE_CLOSED = 2;
	private const int STATE_CLOSING = 3;
	public AudioClip opensound;
	private int m_state = STATE_CLOSED;
	public float m_speed;
	public float m_max_height;
	private float m_min_height;
	public string m_lock;
	// Use this for initialization
	void Start () {
		m_min_height = transform.position.y;
		// The inspector value of m_max_height is replaced here with the start height plus ten
		// times the y scale, e.g. start y 2 with scale 0.5 gives 7.
		m_max_height = m_min_height +transform.localScale.y * 10; 
	}
	
	// Update is called once per frame
	void Update () {
		if(m_state == STATE_OPENING){
			transform.position += new Vector3(0,m_speed,0);
			// Overshoot is clamped to the limit, so the final frame never leaves the door above
			// m_max_height.
			if(transform.position.y > m_max_height){
				transform.position = new Vector3(transform.position.x, m_max_height, transform.position.z);
				m_state = STATE_OPEN;
			}
		}else if(m_state == STATE_CLOSING){
			transform.position -= new Vector3(0,m_speed,0);
			if(transform.position.y < m_min_height){
				transform.position = new Vector3(transform.position.x, m_min_height, transform.position.z);
				m_state = STATE_CLOSED;
			}
		}
	}
	public void ForceOpen(){
		m_state = STATE_OPENING;
		this.GetComponent<AudioSource>().PlayOneShot(opensound);
	}
	public void Open(List<string> keys){
	print(keys);
		// A lock value of "open" needs no key; otherwise the list must contain the lock string
		// exactly, or the call does nothing.
		if(m_lock != "open" && !keys.Contains(m_lock)){
		
			return;
		}
		// Only a fully closed door starts opening, so repeated calls while it moves or stands open
		// play no second sound.
		if(m_state == STATE_CLOSED){
			this.GetComponent<AudioSource>().PlayOneShot(opensound);	
			m_state = STATE_OPENING;
		}
	}
	void Close(){
	
	}
}

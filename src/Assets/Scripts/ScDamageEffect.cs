/*
 * Flashes a sprite's alpha up to a peak and back down once per trigger. PickUpEffect starts a rise
 * from the off state, and Update then steps the alpha by m_speed every frame. The alpha is clamped
 * at m_maxA, where it turns to falling, and again at m_minA, where the effect stops until the next
 * trigger.
 */
using UnityEngine;

public class ScDamageEffect : MonoBehaviour {
	private const int STATE_OFF = 0;
	private const int STATE_INCREASING = 1;
	private const int STATE_DECREASING = 2;
	public float m_maxA;
	public float m_speed;
	private float m_minA;
	private float state;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(state == STATE_DECREASING){
			this.GetComponentInChildren<SpriteRenderer>().color -= new Color(0,0,0,m_speed);
			if(this.GetComponent<SpriteRenderer>().color.a < m_minA){
				this.GetComponent<SpriteRenderer>().color = new Color(this.GetComponent<SpriteRenderer>().color.r, this.GetComponent<SpriteRenderer>().color.g, this.GetComponent<SpriteRenderer>().color.b, m_minA);
				state = STATE_OFF;
			}
		}else if(state == STATE_INCREASING){
			this.GetComponentInChildren<SpriteRenderer>().color += new Color(0,0,0,m_speed);
			if(this.GetComponent<SpriteRenderer>().color.a >= m_maxA){
				this.GetComponent<SpriteRenderer>().color = new Color(this.GetComponent<SpriteRenderer>().color.r, this.GetComponent<SpriteRenderer>().color.g, this.GetComponent<SpriteRenderer>().color.b, m_maxA);
				state = STATE_DECREASING;
			}
		}
	}
	public void PickUpEffect(){
		// A trigger that arrives while a flash is still rising or falling is ignored, so
		// overlapping hits do not restart it.
		if(state == STATE_OFF){
			state = STATE_INCREASING;
		}
	}
}

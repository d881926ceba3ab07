/*
 * Turns an enemy sprite toward the player each frame, around the vertical axis only. It then sets
 * the Animator integer "state" from the movement vector passed in through updateMovement. The walk
 * animation is chosen from the angle between the movement and the direction to the player. Die,
 * GetDamaged and Fire set Animator triggers. While m_damaged or m_dying is true, walk states are
 * not set, but zero movement still sets ANIM_STATE_STILL.
 */
using UnityEngine;

public class ScSpritehandlerEnemy : MonoBehaviour {

	//Constant Integers for the Animationstate
	private const int ANIM_STATE_WALK_BACK = 2;
	private const int ANIM_STATE_WALK_FORWARD = 3;
	private const int ANIM_STATE_WALK_LEFT = 4;
	private const int ANIM_STATE_WALK_RIGHT = 5;
	private const int ANIM_STATE_FIRE = 1;
	private const int ANIM_STATE_STILL = 0;
	private const int ANIM_STATE_DYING = 6;
	private const int ANIM_STATE_DAMAGE_FRONT = 7;
	private const int ANIM_STATE_DAMAGE_RIGHT = 8;
	private const int ANIM_STATE_DAMAGE_LEFT = 9;
	private const int ANIM_STATE_DAMAGE_BACK = 10;
	//The objects movement
	private Vector3 m_movement;
	//The Player
	private GameObject m_player;
	//The animator for the animationstates
	private Animator m_animation;

	public bool m_damaged = false;

	public bool m_dying = false;

	public GameObject m_death_object;

	// Use this for initialization
	void Start () 
	{
		//The animator Component
		m_animation = GetComponent<Animator> ();
		//The player Object 
		m_player = GameObject.FindGameObjectWithTag("Player");
	}

	void turnToPlayer()
	{
		transform.LookAt(m_player.transform.position);

		// Keeps only the yaw, so the sprite stays upright when the player is higher or lower.
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
	}

	public void Die()
	{
	 m_animation.SetTrigger ("dead");
		m_dying = true;

	}

	void setSprite()
	{

		if(m_movement == Vector3.zero)
		{
			m_animation.SetInteger("state", ANIM_STATE_STILL);
			return;
		}
		Vector3 direction = m_movement.normalized;

		// Angle gives 0–180 between the way to the player and the movement direction; moving
		// straight at the player gives 0, which is WALK_FORWARD.
		float angle = Vector3.Angle(-transform.position + m_player.transform.position,direction);


		// A positive cross y mirrors the angle into 180–360, so 90 to one side becomes 270 to the
		// other, which picks WALK_RIGHT instead of WALK_LEFT.
		if(Vector3.Cross(-transform.position + m_player.transform.position, direction).y > 0.0f)
		{
			angle = 360.0f-angle;
		}
		if (!m_damaged && !m_dying)
		{
			if(m_movement.magnitude > 0.0f)
				if(angle > 45 && angle <= 135)
				{
					m_animation.SetInteger("state", ANIM_STATE_WALK_LEFT);
				}else if(angle > 135 && angle <= 225)
				{
					m_animation.SetInteger("state", ANIM_STATE_WALK_BACK);
				}
				else if(angle > 225 && angle <= 315)
				{
					m_animation.SetInteger("state", ANIM_STATE_WALK_RIGHT);
				}
				else
				{
					// Covers 0–45 and above 315, meaning movement roughly toward the player.
					m_animation.SetInteger("state", ANIM_STATE_WALK_FORWARD);
				}
			else
			{
				m_animation.SetInteger("state", ANIM_STATE_STILL);
			}
		}

	}

	public void GetDamaged()
	{
		m_animation.SetTrigger ("damaged");
	}

	public void Fire(){
		m_animation.SetTrigger ("fire");
	}

	public void updateMovement(Vector3 newMovement)
	{
		// Stored here and read on the next Update by setSprite.
		m_movement = newMovement;
	}

	// Update is called once per frame
	void Update () {
		turnToPlayer();
		setSprite ();
	}
}

using UnityEngine;

public class ScUiArms : MonoBehaviour {
	//initial position 
	private Vector3 m_initPos;
	//movementvector
	private Vector3 m_movement;
	//whats the sensintivity on the y-axis
	public float m_sensitivity_y;
	//whats the frequency um the y-axis
	public float m_frequency_y;
	//whats the sensintivity on the x-axis
	public float m_sensitivity_x;
	//whats the frequency um the x-axis
	public float m_frequency_x;
	//offset for the offset of the pistol sprite
	public Vector3 m_pistol_offset;
	//offset for the offset of the laser sprite
	public Vector3 m_laser_offset;
	//offset for the offset of the melee sprite
	public Vector3 m_melee_offset;
	//to time the last fire
	private float m_lastFire;
	//delay 
	public float m_fireWait;
	//weapon type
	int m_weapon;
	//if it has been fired
	private bool m_fired;

	// Use this for initialization
	void Start () {
		//initialize m_last fie
		m_lastFire = Time.time;
		//save the initial position
		m_initPos = transform.localPosition;
	}

	// Update is called once per frame
	void Update () 
	{
		//if not fired
		//becouse it locks the animation
		if(!m_fired)
		{
			if(m_movement != Vector3.zero)
			{
				Vector3 actualOffset = Vector3.zero;

				if(m_weapon == 1)
				{
					actualOffset = m_initPos + m_laser_offset;
				}else if(m_weapon == 0)
				{
					actualOffset = m_initPos + m_pistol_offset;
				}else if(m_weapon == 2)
				{
					actualOffset = m_initPos + m_melee_offset;
				}

				float y_pos = actualOffset.y + m_sensitivity_y * Mathf.Sin(2*m_frequency_y*(Time.time - m_lastFire))/2;
				float x_pos = actualOffset.x + m_sensitivity_x * Mathf.Cos(m_frequency_y*(Time.time - m_lastFire));
				transform.localPosition = new Vector3(x_pos, y_pos, actualOffset.z);

			}
			else
			{
				Vector3 actualOffset = Vector3.zero;
				
				if(m_weapon == 1)
				{
					actualOffset = m_initPos + m_laser_offset;
				}else if(m_weapon == 0)
				{
					actualOffset = m_initPos + m_pistol_offset;
				}else if(m_weapon == 2)
				{
					actualOffset = m_initPos + m_melee_offset;
				}
				Vector3 blend = -actualOffset+transform.localPosition;
				transform.localPosition -= blend/4;
			}
		}
		else
		{
			Vector3 actualOffset = Vector3.zero;
			
			if(m_weapon == 1)
			{
				actualOffset = m_initPos + m_laser_offset;
			}else if(m_weapon == 0)
			{
				actualOffset = m_initPos + m_pistol_offset;
			}else if(m_weapon == 2)
			{
				actualOffset = m_initPos + m_melee_offset;
			}
			Vector3 blend = -actualOffset+transform.localPosition;
			transform.localPosition -= blend/ 4;

			if(m_lastFire + m_fireWait < Time.time)
			{
				m_fired = false;
				m_lastFire = Time.time;
			}
		}
	}
	//Set the Movement, the player gave the script
	public void SetMovement(Vector3 mov)
	{
		//Set the Movement, the player gave the script
		m_movement = mov;
	}

	public void Fire()
	{
		//Set the fire animation Trigger in the Animator
		GetComponent<Animator>().SetTrigger("fire");
		//Say it has been fired
		m_fired = true;
		//Set last fire to the current time
		m_lastFire = Time.time;
	}

	public void SetWeapon(string weapon)
	{
		//decide witch sprite has to be choosen
		if(weapon == "pistol")
		{
			GetComponent<Animator>().SetInteger("weapon", 0);
			m_weapon = 0;
		}
		else if(weapon == "machinegun")
		{
			GetComponent<Animator>().SetInteger("weapon", 1);
			m_weapon = 1;
		}
		else if(weapon == "meleeplayer")
		{
			GetComponent<Animator>().SetInteger("weapon", 2);
			m_weapon = 2;
		}
		else
		{
			Debug.LogWarning("ScUiArms this is not a valid weapon " + weapon);
		}
	}
}

/*
 * Floating healing pickup whose type string picks the sprite and heal amount at start; it bobs in
 * place and, when the player touches it, plays a sound, triggers the pickup effect, heals and
 * disappears.
 */
using UnityEngine;


	

public class ScHealingPickup : 
MonoBehaviour 
{
	public string 
m_healingType;
	private Vector3 m_initialPosition;
	public 
Sprite m_donughtSprite;
	public 
Sprite m_golaSprite;
	public 
Sprite m_gola6pSprite;
	public 
AudioClip sound;
	

	
	private int m_healAmount;
	
	// Use this for initialization
	void 
Start () 
	{
		
m_initialPosition = transform.
position;
		
switch (
m_healingType)
		{
		case
 "donught":
			GetComponent<
SpriteRenderer>().sprite = 
m_donughtSprite;
			
m_healAmount = 1;
			break;
		case
 "gola":
			GetComponent<
SpriteRenderer>().sprite = 
m_golaSprite;
			m_healAmount = 
20;
			break;
		case
 "gola6p":
			GetComponent<
SpriteRenderer>().sprite = 
m_gola6pSprite;
			
m_healAmount = 
50;
			break;
		// An unrecognized type keeps the renderer's existing sprite and heals 0.
		default:
			break;
		}
	}
	
	// Update is called once per frame
	void 
Update () 
	{
		
// Bobs 0.08 units around the start height; 3 rad/s gives one full cycle about every 2.1 seconds.
transform.position = new Vector3(
m_initialPosition.x, 
m_initialPosition.y + 
0.08f*Mathf.
Sin(
3f*Time.
time), 
m_initialPosition.z);
	}
	
	void OnTriggerEnter(
Collider 
other)
	{
		
if (other.tag == "Player")
		{
			other.
GetComponent<
AudioSource>().
PlayOneShot(
sound);
			
other.
GetComponentInChildren<
ScPickupEffect>().
PickUpEffect();
			
other.
GetComponent<
ScLife>().
Heal(
m_healAmount);
			
Destroy(
gameObject);
			
		}
	}
	
}

/*
 * Floating key pickup that bobs like the healing pickup and, on Player contact, hands its key
 * string to ScPlayer.AddKey, plays the pickup effect and destroys itself.
 */
using UnityEngine;
	

public class ScKey : 
MonoBehaviour 
{
	public string 
m_key;
	private Vector3 m_initialPosition;

	// Use this for initialization
	void 
Start () 
	{
		
m_initialPosition = transform.
position;	
	}
	
	// Update is called once per frame
	void 
Update () 
	{
		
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
ScPlayer>().
AddKey(
m_key);
			
other.
GetComponentInChildren<
ScPickupEffect>().
PickUpEffect();
			
Destroy(
gameObject);
		}
	}
}

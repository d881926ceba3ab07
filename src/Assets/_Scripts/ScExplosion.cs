/*
 * Expanding explosion: its scale grows every frame until its lifetime ends, and any Player-tagged
 * collider it touches takes damage through ScLife.
 */
using UnityEngine;

public class ScExplosion : 
MonoBehaviour 
{	
	public float 
radiusspeed;
	private float 
spawntime;
	public int 
damage;
	public float 
lifetime;
	
	// Use this for initialization
	void 
Start () 
	{

		
spawntime = 
Time.time;
	}
	
	// Update is called once per frame
	void 
Update () 
	{
		

// Growth is per Update call, not scaled by frame time.
transform.localScale += new Vector3(
radiusspeed, 
radiusspeed, 
radiusspeed);
		
if (spawntime + 
lifetime < 
Time.time) 
		{
			
Destroy(gameObject);
	
}
		
	}
	
	void OnTriggerEnter(
Collider 
other)
	{
		
if ( 
other.
tag == "Player")
		{
			
other.
GetComponent<ScLife>().Damage(
damage);
			
		}
	}
}

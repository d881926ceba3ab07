using UnityEngine;

public class ScLaserProj : 
MonoBehaviour 
{
	public float 
m_speed;
	private float 
spawntime;
	private float 
lifelength = 
10.0f;
	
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
		
transform.position += new Vector3(
0, 
m_speed, 
0);
		
if (
lifelength + 
spawntime < 
Time.time) 
{
			
Destroy(gameObject);
		
}
	}
}

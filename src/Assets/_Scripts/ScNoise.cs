using UnityEngine;

public class ScNoise : 
MonoBehaviour 
{
	private float 
m_lastNoise;
	private float 
m_cooldown = 
5.0f;
	
	// Use this for initialization
	void 
Start () 
	{
	}
	
	// Update is called once per frame
	void 
Update () 
	{
	}
	
	public void RequestPlay(
AudioClip 
clip)
	{
		
if (
m_lastNoise + 
m_cooldown < 
Time.
time &&
 !GetComponent<
AudioSource>().
isPlaying)
		{
			
GetComponent<
AudioSource>().
PlayOneShot(
clip);
			
m_lastNoise = 
Time.
time;
		}
		
	}
}

using UnityEngine;

public class ScGameOver : 
MonoBehaviour 
{
	private float 
starttime;
	private float 
wait = 4.0f;
	
	// Use this for initialization
	void 
Start () 
	{
		
starttime = 
Time.time;
	}
	
	// Update is called once per frame
	void 
Update () 
	{
if ((starttime + 
wait) < 
Time.time) 
{
			
Application.LoadLevel("menu");
		
}
		
	}
}

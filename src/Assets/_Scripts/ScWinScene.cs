using UnityEngine;

public class ScWinScene : 
MonoBehaviour 
{
	private float 
starttime;
	private float 
delay = 
10.0f;
	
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
delay) < 
Time.time)
{
			
Application.LoadLevel("menu");
		
}
		
	}
}

/*
 * Click-through intro text: each left click advances a counter that shows the next of three text
 * objects, and the third click loads the exp scene.
 */
using UnityEngine;

public class ScMenuText : 
MonoBehaviour 
{
	public 
GameObject text1;
	public 
GameObject text2;
	public 
GameObject text3;
	
	private int 
state = 
0;
	
	// Use this for initialization
	void 
Start () 
	{
		
text1.
SetActive(
false);
		
text2.
SetActive(
false);
		
text3.
SetActive(
false);
	}
	
	// Update is called once per frame
	void 
Update () 
	{
if (Input.
GetMouseButtonDown(
0)) 
		{
state++;
		}
		switch (
state)
{
		case 
0:
			
text1.
SetActive(
true);
			
break;
		case 
1:
			
text1.
SetActive(
false);
			
text2.
SetActive(
true);
			
break;
		case 
2:
			
text2.
SetActive(
false);
			
text3.
SetActive(
true);
			
break;
		case 
3:
			Application.
LoadLevel(
"exp");
			
break;
		// Counter values past 3 land here and change nothing.
		default:
			break;
		}
	}
}

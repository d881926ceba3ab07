using UnityEngine;

public class ScMainMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	

	}



	public void Intro()
	{
	
		Application.LoadLevel("intro");
	
	}

}

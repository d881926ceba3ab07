using UnityEngine;

public class ScSpritehandler : MonoBehaviour {
	//Player
    private GameObject m_Player;

	// Use this for initialization
	void Start ()
    {
        
        //Player
        m_Player = GameObject.FindGameObjectWithTag("Player");
    }
	//Function to turn the Sprite towards the Player
    void TurnToPlayer()
    {
        transform.LookAt(m_Player.transform.position);

        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
    }
	// Update is called once per frame
	void Update ()
    {
        TurnToPlayer();

    }

}

using UnityEngine;

public class ScWeaponPickup : MonoBehaviour {

	//the weapontype of the object
	public string m_weapontype; 
	//the initial position
	private Vector3 m_initialPosition;
    //the sound of weapon-pickup
    public AudioClip sound;

	//the used sprites
	public Sprite m_laserSprite;
	public Sprite m_gunSprite;
	public Sprite m_meleeSprite;

	// Use this for initialization
	void Start () {

        //save the initial pos to make it hover later arround
	    m_initialPosition = transform.position;

        //change sprite according to the weapon type used in the object instance
		switch(m_weapontype)
		{
		case "pistol":
			GetComponent<SpriteRenderer>().sprite = m_gunSprite;
			break;
		case "machinegun":
			GetComponent<SpriteRenderer>().sprite = m_laserSprite;
			break;
		case "meleeplayer":
			GetComponent<SpriteRenderer>().sprite = m_meleeSprite;
			break;
		}
	}
    //let the pick up hove arround
	void Update () {
		transform.position = new Vector3(m_initialPosition.x, m_initialPosition.y + 0.08f * Mathf.Sin(3*Time.time), m_initialPosition.z);
	}
	//grant it to the player colliding with it
	void OnTriggerEnter(Collider other)
	{
		// if its a player...
		if(other.tag == "Player")
		{
            //give the player the weapon
			other.GetComponent<ScWeapon>().SetWeapon(m_weapontype);
            //play sound
            other.GetComponent<AudioSource>().PlayOneShot(sound);
            //initialize graphical effect for being equipped
            other.GetComponentInChildren<ScPickupEffect>().PickUpEffect();
            //delete the object
			Destroy(gameObject);
		}
	}
	
}

using UnityEngine;

public class ScWall : MonoBehaviour
{
    public Sprite[] m_sprites = new Sprite[3];
    // Use this for initialization
	void Start () {
        Sprite s = m_sprites[Random.Range(0, 3)];
        GetComponent<SpriteRenderer>().sprite = s;
      

    }
	
	// Update is called once per frame
	void Update ()
    {
    }

    

}

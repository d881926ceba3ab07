using UnityEngine;

public class ScWall : MonoBehaviour
{
    public Sprite[] m_sprites = new Sprite[3];
    // Use this for initialization
	void Start () {
        // The integer Random.Range excludes 3, so one of the first three sprites is chosen.
        // m_sprites needs at least three entries.
        GetComponent<SpriteRenderer>().sprite = m_sprites[Random.Range(0, 3)];
      

    }
	
	// Update is called once per frame
	void Update ()
    {
    }

    

}

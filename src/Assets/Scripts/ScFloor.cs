using UnityEngine;

public class ScFloor : MonoBehaviour {
	public Sprite[] m_sprites = new Sprite[2];
	// Use this for initialization
	void Start () {
		// The int range excludes 2, so only the first two sprites are used. The array needs at
		// least two entries.
		GetComponent<SpriteRenderer>().sprite = m_sprites[Random.Range (0,2)];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

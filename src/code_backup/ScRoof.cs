using UnityEngine;

public class ScRoof : MonoBehaviour {

    public Sprite[] sprites = new Sprite[3];
	// Use this for initialization
    void Start()
    {
        Sprite s = sprites[Random.Range(0, 3)];
        GetComponent<SpriteRenderer>().sprite = s;
    }

	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class ScRoof : MonoBehaviour {

    public Sprite[] sprites = new Sprite[3];
	// Use this for initialization
    void Start()
    {
        // The integer Random.Range excludes 3, so one of the first three sprites is chosen. The
        // array needs at least three entries.
        GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, 3)];
    }

	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class ScBeanTrigger : MonoBehaviour {
	public GameObject bean;
	public GameObject music;
	public AudioClip bossmusic;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Switches the music to the boss track, starts the boss and destroys this trigger, so all of
	/// this happens only once.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{

		if(other.tag =="Player"){
			music.GetComponent<AudioSource>().clip = bossmusic;
			music.GetComponent<AudioSource>().Play();


			bean.GetComponent<ScBean>().Init();
			Destroy (gameObject);
		}
	}
}

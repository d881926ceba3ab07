using UnityEngine;

public class ScPistol : ScWeapon {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}

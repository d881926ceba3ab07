using System.Collections.Generic;
using UnityEngine;

public class ScPlayer : MonoBehaviour {
    private bool m_isControllable = true;
    private Camera m_cam;
    private float m_inputLR;
    private float m_inputUD;
    private bool m_fireInput;
    private Vector3 m_direction;
    public float m_runSpeed;
    private bool m_dead;
    private float m_deathTime = 5f;
    private float m_timeOfDeath;
    public string m_initWeapon; //erste Waffe im Level
    private ScWeapon m_weapon; //zugrunde liegende Waffe
    private List<string> m_keys = new List<string>(); //derzeit im Besitz befindliche Schluessel

    // Use this for initialization
    void Start () {
        Cursor.visible = false; //Cursor unsichtbar machen
        m_cam = Camera.main;
        m_weapon = GetComponent<ScWeapon>();
        m_weapon.SetWeapon(m_initWeapon);
        GetComponentInChildren<ScUiArms>().SetWeapon(m_initWeapon); //Waffe in den Level-Waffen-Sprite aendern
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKey(KeyCode.P))
        {//Level neu starten, nuetzlich zum testen
            Application.LoadLevel(Application.loadedLevel);
        }
        if (m_isControllable) //player-input, wenn wir laufen koennen
        {
            m_inputLR = Input.GetAxis("Horizontal");
            m_inputUD = Input.GetAxis("Vertical");
            m_fireInput = Input.GetMouseButton(0);

        
            m_direction = m_cam.transform.forward * m_inputUD; //Laufrichtung auf Blickrichtung setzen
            
            m_direction = new Vector3(m_direction.x, 0, m_direction.z).normalized; //nur x,z-Anteil des Blickvektors, Richtung erhalten
            m_direction += m_cam.transform.right * m_inputLR; //horizontale Laufrichtung berechnen
        }

        if(m_fireInput)
        {
            OpenDoor();
        }
        if(m_dead)
        {
            Camera.main.transform.Rotate(new Vector3(19, 13, 2)); //Camera im Kreis bewegen
            if(m_timeOfDeath + m_deathTime < Time.time)
                Application.LoadLevel("gameover"); //Nach eine bestimmten Zeit der Tod zum gameover-Bildschirm
        }
    }

    private void OpenDoor() //in der Richtung des Blickes nach einer Tuere suchen und oeffnen, wenn wir im Besitz des richtigen Schluessels sind
    {
        Ray r = new Ray(transform.position, Camera.main.transform.forward); //Strahl in Blickrichtung
        LayerMask mask = 1 << LayerMask.NameToLayer("Player"); //Player-Collider ignorieren
        mask = ~mask;
        RaycastHit hit; //vom Strahl getroffenes Ding          
        Physics.Raycast(r, out hit, 5, mask.value);
        if (hit.collider != null && hit.collider.tag == "Door") //getroffenes Ding ist eine Tuer
        {
            ScDoor door = hit.collider.GetComponent<ScDoor>(); 
            if(door != null)
            {
                door.Open(m_keys); //versuche die Tuer zu oeffnen
            }
        }
    }

    private void FixedUpdate() //physikbezogenes
    {
        if(m_isControllable) 
        {
            if(m_weapon != null)
            {
                m_weapon.Fire(m_fireInput); // benutze die Waffe
            }

            Vector3 v = m_direction * m_runSpeed;
            GetComponentInChildren<ScUiArms>().SetMovement(v); //Level-Waffe wippen lassen
            if (v != Vector3.zero)
            {
                m_cam.GetComponent<ScFpsCamera>().Headbob(false); //Camera auf und abbewegen wie als wie wenn der Player in der hand gehen wuerde
            }
            m_cam.GetComponent<ScFpsCamera>().Run(); //faking running
            transform.position += v; //bewegen
            
        }
    }

    //Spieler ist tot
    public void Die() 
    {
        if(!m_dead)
        {
            m_isControllable = false;
            m_dead = true;
            m_timeOfDeath = Time.time;
        }
    }

    //fuege Schluessel den Besitz hinzu
    public void AddKey(string key)
    {
        m_keys.Add(key);
    }

    //falls der Spieler den Schluessel key hat wird dieser entfernt und True zurueck gegeben
    public bool HasKey(string key)
    {
        if(m_keys.Contains(key))
        {
            m_keys.Remove(key);
            return true;
        }
        return false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Bullet")
        {
            if(other.GetComponent<ScPistolBullet>().m_fromEnemy)
            {
                ScLife l = GetComponent<ScLife>();
                if (l != null)
                {
                    l.Damage(other.GetComponent<ScPistolBullet>().m_damage);
                    other.GetComponent<ScPistolBullet>().Die();
                }
                ScUiFace uiface = GetComponentInChildren<ScUiFace>();
                if (uiface != null)
                {
                    uiface.Damage();
                }
            }
        }
    }
}

/*
 * Builds one small test level in code and keeps each object it makes in a public field, so the
 * host can steer toward them and read their state. Build makes the prefabs first under an inactive
 * parent, then the player with its camera and HUD children, then the first enemy, the pickups and
 * door, the room, and last the boss room. Objects are wired to one another as they are made: the
 * pistol, the enemy weapon and Bean share one bullet prefab, and Bean and the trigger get the
 * door, music and Bean. So each object must exist before another is handed it.
 */
using System.Linq;
using UnityEngine;

// The level as its scene would hold it: the objects, their components, and the public fields as the inspector fills them.
// Sprites and audio clips are blank placeholders.
public class Level
{
	public GameObject player, cam, arms, face, hp, pickupFlash, damageFlash, noise, enemy, bullet, hitSprite, laser, explosion,
		weaponPickup, healing, key, door, floor, wall, roof, plant, beanTrigger, music, bean, beanDoor, win;

	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }
	/// <summary>
	/// Gives count sprites named after name plus their index; for example Sprites("hit", 2) gives
	/// hit0 and hit1, and a count of 0 gives an empty array.
	/// </summary>
	static Sprite[] Sprites(string name, int count) { return Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray(); }
	static AudioClip Clip(string name) { return new AudioClip(name, 0.5f); }

	/// <summary>
	/// The parent is set before the local position and scale, so both are relative to the parent,
	/// or world values when parent is null. An unknown layer name makes NameToLayer return -1.
	/// </summary>
	static GameObject Make(string name, Vector3 position, Vector3 scale, Transform parent = null, string tag = "Untagged", string layer = "Default")
	{
		GameObject g = new GameObject(name) { tag = tag, layer = LayerMask.NameToLayer(layer) };
		g.transform.parent = parent;
		g.transform.localPosition = position;
		g.transform.localScale = scale;
		return g;
	}

	/// <summary>
	/// A full-view overlay 0.5 in front of the camera as its child, named after its effect script;
	/// Build passes colours with alpha 0, so each starts invisible.
	/// </summary>
	static GameObject Flash<T>(Transform camera, Color color) where T : Component, new()
	{
		GameObject g = Make(typeof(T).Name, V(0, 0, 0.5f), V(1, 1, 1), camera);
		g.AddComponent<T>();
		g.AddComponent<SpriteRenderer>().color = color;
		return g;
	}

	/// <summary>
	/// A 4 by 3 by 0.2 door across the line x = 0, centred at height 1.5 so it stands on the floor.
	/// lockName goes into both the name and m_lock; Build gives the first door "red", the same
	/// string as the key's m_key.
	/// </summary>
	static GameObject Door(float z, string lockName)
	{
		GameObject g = Make("Door " + lockName, V(0, 1.5f, z), V(4, 3, 0.2f), null, "Door");
		ScDoor door = g.AddComponent<ScDoor>();
		door.m_speed = 0.5f;
		door.m_lock = lockName;
		door.opensound = Clip("door");
		g.AddComponent<AudioSource>();
		g.AddComponent<BoxCollider>();
		return g;
	}

	/// <summary>
	/// Each pickup sits on the x = 0 line at height 1, as do the enemy, doors and triggers; only z
	/// differs, so they are met in z order.
	/// </summary>
	static GameObject Pickup<T>(string name, float z) where T : Component, new()
	{
		GameObject g = Make(name, V(0, 1, z), V(0.5f, 0.5f, 0.5f));
		g.AddComponent<T>();
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<BoxCollider>();
		return g;
	}

	// What an enemy and Bean have beside their own scripts.
	static void Body(GameObject g, int hp)
	{
		ScLife life = g.AddComponent<ScLife>();
		life.m_hp = life.m_maxHp = hp;
		g.AddComponent<Animator>();
		g.AddComponent<AudioSource>();
		g.AddComponent<BoxCollider>();
		g.AddComponent<Rigidbody>();
	}

	public static Level Build()
	{
		Level l = new Level();
		Vector3 one = V(1, 1, 1), body = V(1, 2, 1), small = V(0.3f, 0.3f, 0.3f);

		// Prefabs: inactive until instantiated.
		Transform prefabs = Make("Prefabs", V(0, 0, 0), one).transform;
		// Everything below this parent is inactive in hierarchy, so it gets no Start or Update and
		// its colliders are skipped, yet it stays usable as a template.
		prefabs.gameObject.SetActive(false);
		l.bullet = Make("Bullet", V(0, 0, 0), small, prefabs, "Bullet");
		l.bullet.AddComponent<ScPistolBullet>().m_timeToDie = 0.3f;
		l.bullet.AddComponent<Animator>();
		l.bullet.AddComponent<BoxCollider>();
		l.hitSprite = Make("Hit", V(0, 0, 0), small, prefabs);
		ScDmgEffect hit = l.hitSprite.AddComponent<ScDmgEffect>();
		hit.m_force = V(0, 2, 0);
		hit.m_sprites = Sprites("hit", 2);
		hit.m_lifeTime = 0.5f;
		l.hitSprite.AddComponent<SpriteRenderer>();
		l.hitSprite.AddComponent<Rigidbody>();
		l.laser = Make("Laser ball", V(0, 0, 0), one, prefabs);
		l.laser.AddComponent<ScLaserProj>().m_speed = 0.2f;
		l.laser.AddComponent<SpriteRenderer>();
		l.explosion = Make("Explosion", V(0, 0, 0), one, prefabs);
		ScExplosion blast = l.explosion.AddComponent<ScExplosion>();
		blast.radiusspeed = 1;
		blast.damage = 20;
		blast.lifetime = 1;
		l.explosion.AddComponent<SpriteRenderer>();
		l.explosion.AddComponent<BoxCollider>();

		// The player is on the "Player" layer and the enemies on "Enemy"; raycast layer masks
		// select colliders by these layers.
		l.player = Make("Player", V(0, 1, 0), body, null, "Player", "Player");
		ScPlayer player = l.player.AddComponent<ScPlayer>();
		player.m_runSpeed = 0.1f;
		player.m_initWeapon = "pistol";
		ScLife life = l.player.AddComponent<ScLife>();
		life.m_hp = life.m_maxHp = 100;
		ScPistol gun = l.player.AddComponent<ScPistol>();
		// The same bullet prefab also goes to the enemy's weapon and to Bean's flex projectile
		// below.
		gun.m_projectile = l.bullet;
		gun.m_projectileSpeed = 0.5f;
		gun.m_projectile_offset = V(0, 0.2f, 0);
		gun.m_hit = l.hitSprite.transform;
		gun.m_pistolFire = Clip("pistol");
		gun.m_laserFire = new[] { Clip("laser") };
		gun.m_meleeHit = new[] { Clip("melee hit") };
		gun.m_meleeMiss = new[] { Clip("melee miss") };
		l.player.AddComponent<AudioSource>();
		l.player.AddComponent<BoxCollider>();
		l.player.AddComponent<Rigidbody>();

		// As a child of the player, 0.5 above its centre, the camera moves with it. Arms, face and
		// HP sit 0.8 in front of the camera, at x 0, -0.5 and 0.5.
		l.cam = Make("Main Camera", V(0, 0.5f, 0), one, l.player.transform, "MainCamera");
		l.cam.AddComponent<Camera>();
		l.cam.AddComponent<ScFpsCamera>();
		l.arms = Make("Arms", V(0, -0.4f, 0.8f), one, l.cam.transform);
		ScUiArms arms = l.arms.AddComponent<ScUiArms>();
		arms.m_sensitivity_x = arms.m_sensitivity_y = 0.05f;
		arms.m_frequency_x = arms.m_frequency_y = 8;
		arms.m_fireWait = 0.2f;
		l.arms.AddComponent<Animator>();
		// Assigned only here because the arms object is made under the camera, which needs the
		// player first.
		gun.m_arms = l.arms;
		l.face = Make("Face", V(-0.5f, -0.4f, 0.8f), one, l.cam.transform);
		ScUiFace face = l.face.AddComponent<ScUiFace>();
		// face0 to face4 go in order to good, medium, bad, dead and damaged.
		Sprite[] faces = Sprites("face", 5);
		(face.m_face_good, face.m_face_medium, face.m_face_bad, face.m_face_dead, face.m_face_damaged) = (faces[0], faces[1], faces[2], faces[3], faces[4]);
		face.m_waitTime = 0.5f;
		l.face.AddComponent<SpriteRenderer>();
		l.hp = Make("Hp", V(0.5f, -0.4f, 0.8f), one, l.cam.transform);
		l.hp.AddComponent<ScUiHp>();
		l.hp.AddComponent<TextMesh>();
		// Yellow for pickups and red (below) for damage, both with alpha 0 and the same 0.5
		// maximum alpha and 0.1 speed.
		l.pickupFlash = Flash<ScPickupEffect>(l.cam.transform, new Color(1, 1, 0, 0));
		l.pickupFlash.GetComponent<ScPickupEffect>().m_maxA = 0.5f;
		l.pickupFlash.GetComponent<ScPickupEffect>().m_speed = 0.1f;
		l.damageFlash = Flash<ScDamageEffect>(l.cam.transform, new Color(1, 0, 0, 0));
		l.damageFlash.GetComponent<ScDamageEffect>().m_maxA = 0.5f;
		l.damageFlash.GetComponent<ScDamageEffect>().m_speed = 0.1f;

		l.noise = Make("Noise", V(0, 0, 0), one, null, "Noise");
		l.noise.AddComponent<ScNoise>();
		l.noise.AddComponent<AudioSource>();

		// 8 ahead on z. The horizontal distance from the camera at (0, 1.5, 0) is 8, below the 10
		// at which the host stops walking, so the player fires from where it starts.
		l.enemy = Make("Enemy", V(0, 1, 8), body, null, "Enemy", "Enemy");
		ScEnemy enemy = l.enemy.AddComponent<ScEnemy>();
		enemy.m_weapon = "machinegun";
		enemy.m_movespeed = 0.05f;
		enemy.m_timeToDie = 3;
		enemy.m_damageNoise = new[] { Clip("ouch") };
		enemy.m_randomNoise = new[] { Clip("grunt") };
		ScEnemyWeapon enemyGun = l.enemy.AddComponent<ScEnemyWeapon>();
		enemyGun.m_projectile = l.bullet;
		enemyGun.m_laserSound = Clip("enemy laser");
		l.enemy.AddComponent<ScSpritehandlerEnemy>();
		Body(l.enemy, 90);

		// Pickups at z 11, 13 and 15, then the red door at 20.
		l.weaponPickup = Pickup<ScWeaponPickup>("Machinegun", 11);
		ScWeaponPickup weapon = l.weaponPickup.GetComponent<ScWeaponPickup>();
		weapon.m_weapontype = "machinegun";
		(weapon.m_gunSprite, weapon.m_laserSprite, weapon.m_meleeSprite) = (new Sprite("gun"), new Sprite("laser"), new Sprite("melee"));
		weapon.sound = Clip("weapon pickup");
		l.healing = Pickup<ScHealingPickup>("Gola", 13);
		ScHealingPickup healing = l.healing.GetComponent<ScHealingPickup>();
		healing.m_healingType = "gola";
		(healing.m_donughtSprite, healing.m_golaSprite, healing.m_gola6pSprite) = (new Sprite("donught"), new Sprite("gola"), new Sprite("gola6p"));
		healing.sound = Clip("slurp");
		l.key = Pickup<ScKey>("Red key", 15);
		l.key.GetComponent<ScKey>().m_key = "red";
		l.door = Door(20, "red");

		// Floor, wall and roof cover only the square from -5 to 5 on x and z around the start; the
		// wall is its x = 5 side and the roof is at height 3.
		l.floor = Make("Floor", V(0, 0, 0), V(10, 1, 10));
		l.floor.AddComponent<ScFloor>().m_sprites = Sprites("floor", 2);
		l.floor.AddComponent<SpriteRenderer>();
		l.wall = Make("Wall", V(5, 1.5f, 0), V(1, 3, 10));
		l.wall.AddComponent<ScWall>().m_sprites = Sprites("wall", 3);
		l.wall.AddComponent<SpriteRenderer>();
		l.roof = Make("Roof", V(0, 3, 0), V(10, 1, 10));
		l.roof.AddComponent<ScRoof>().sprites = Sprites("roof", 3);
		l.roof.AddComponent<SpriteRenderer>();
		l.plant = Make("Plant", V(-3, 1, 3), one);
		l.plant.AddComponent<ScSpritehandler>();
		l.plant.AddComponent<SpriteRenderer>();

		// The boss room: its trigger, the music, Bean, the door that his death opens, and the way out.
		l.music = Make("Music", V(0, 0, 0), one);
		l.music.AddComponent<AudioSource>().clip = new AudioClip("level music", 60);
		// Half extents 5, 10 and 5 put Bean's box from y 1 to 21 and z 40 to 50. The host stops 15
		// from its centre, outside the box.
		l.bean = Make("Bean", V(0, 11, 45), V(10, 20, 10), null, "Enemy", "Enemy");
		ScBean bean = l.bean.AddComponent<ScBean>();
		bean.m_noiseDelay = 3;
		bean.m_speed = 0.02f;
		bean.m_flexProjectileSpeed = 0.3f;
		bean.m_ballRadius = 5;
		bean.m_flexProjDamage = 10;
		bean.m_flexProjectile = l.bullet.transform;
		bean.m_laserProj = l.laser.transform;
		bean.m_explosion = l.explosion.transform;
		bean.m_explosionSound = Clip("explosion");
		bean.m_deathSound = Clip("bean dies");
		bean.m_noise = new[] { Clip("bean laughs") };
		Body(l.bean, 100);
		// Made before the next line so that Bean can be handed it; it stands at z 55, past Bean
		// and before the win trigger at 60.
		l.beanDoor = Door(55, "boss");
		bean.m_door = l.beanDoor.transform;
		// At z 25, so it is reached only after passing the red door at 20.
		l.beanTrigger = Make("Boss trigger", V(0, 1, 25), V(4, 3, 1));
		ScBeanTrigger trigger = l.beanTrigger.AddComponent<ScBeanTrigger>();
		(trigger.bean, trigger.music, trigger.bossmusic) = (l.bean, l.music, new AudioClip("boss music", 120));
		l.beanTrigger.AddComponent<BoxCollider>();
		l.win = Make("Win", V(0, 1, 60), V(4, 3, 1));
		l.win.AddComponent<ScWinTrigger>();
		l.win.AddComponent<BoxCollider>();
		return l;
	}
}

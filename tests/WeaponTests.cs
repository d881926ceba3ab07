/*
 * Tests the player's weapons by simulating mouse presses and timed frames. Each test builds a
 * level with a tough enemy, picks or alters a weapon and holds or releases the left button for set
 * spans. It then checks the enemy's health, the bullets, the hit sprite and the arms animator's
 * "weapon" value.
 */
using UnityEngine;
using Xunit;

public class WeaponTests
{
	/// <summary>
	/// Gives the enemy 1000 hp so each hit shows as a plain difference, and tags the hit sprite
	/// "Hit" so tests can find it by tag.
	/// </summary>
	static Level Target()
	{
		return Play.Start(l =>
		{
			Play.Quiet(l);
			l.enemy.GetComponent<ScLife>().m_hp = 1000;
			l.hitSprite.tag = "Hit";
		});
	}

	[Fact]
	public void ThePistolsInstantRayDamagesTheEnemyInTheCrosshairAndLeavesAHitSprite()
	{
		Level l = Target();
		Input.SetMouseButton(0, true);
		Play.Seconds(0.5f);
		// One pistol ray costs 15 hp: 1000 - 15 = 985.
		Assert.Equal(985, Play.Hp(l.enemy));
		Assert.Equal(7.5f, GameObject.FindGameObjectWithTag("Hit").transform.position.z, 1);
		Assert.Equal(0, l.arms.GetComponent<Animator>().GetInteger("weapon"));
	}

	[Fact]
	public void TheMachinegunsBulletsFlyAndDamageTheEnemyTheyReach()
	{
		Level l = Target();
		l.player.GetComponent<ScWeapon>().SetWeapon("machinegun");
		Play.Seconds(0.2f);
		Input.SetMouseButton(0, true);
		Play.Seconds(0.06f);
		Input.SetMouseButton(0, false);
		float z = GameObject.FindGameObjectWithTag("Bullet").transform.position.z;
		Engine.RunFrame();
		// Between two frames a bullet moves 0.5 in z, and the enemy keeps 1000 hp until one
		// reaches it.
		Assert.Equal(z + 0.5f, GameObject.FindGameObjectWithTag("Bullet").transform.position.z, 3);
		Assert.Equal(1000, Play.Hp(l.enemy));
		Play.Seconds(0.5f);
		Assert.Equal(995, Play.Hp(l.enemy));
		Assert.Equal(1, l.arms.GetComponent<Animator>().GetInteger("weapon"));
	}

	[Fact]
	public void MeleeHurtsOnlyWithinReach()
	{
		Level l = Target();
		l.player.GetComponent<ScWeapon>().SetWeapon("meleeplayer");
		Input.SetMouseButton(0, true);
		Play.Seconds(0.6f);
		// The first swing misses at the enemy's starting place; after Play.Put moves it, a fresh
		// press takes 25 hp.
		Assert.Equal(1000, Play.Hp(l.enemy));
		Play.Put(l.enemy, 0, 3);
		Input.SetMouseButton(0, false);
		Play.Seconds(0.6f);
		Input.SetMouseButton(0, true);
		Play.Seconds(0.1f);
		Assert.Equal(975, Play.Hp(l.enemy));
		Assert.Equal(2, l.arms.GetComponent<Animator>().GetInteger("weapon"));
	}

	[Fact]
	public void ASingleShotWeaponWantsTheButtonReleasedAnAutomaticOneFiresWhileHeldEachAfterItsCooldown()
	{
		Level l = Target();
		Input.SetMouseButton(0, true);
		Play.Seconds(2);
		// Holding for two seconds still lands one shot, so a release is needed before the next.
		Assert.Equal(985, Play.Hp(l.enemy));
		Input.SetMouseButton(0, false);
		Engine.RunFrame();
		Input.SetMouseButton(0, true);
		Play.Seconds(0.06f);
		Assert.Equal(970, Play.Hp(l.enemy));
		Input.SetMouseButton(0, false);
		Engine.RunFrame();
		Input.SetMouseButton(0, true);
		Play.Seconds(0.2f);
		// A press 0.2 s after the last shot does nothing yet; by 0.5 s the shot lands.
		Assert.Equal(970, Play.Hp(l.enemy));
		Play.Seconds(0.3f);
		Assert.Equal(955, Play.Hp(l.enemy));

		l.player.GetComponent<ScWeapon>().SetWeapon("machinegun");
		Play.Seconds(1);
		Input.SetMouseButton(0, false);
		Play.Seconds(0.5f);
		// Held for one second, the machinegun lands between 7 and 10 bullets of 5 hp each.
		Assert.InRange(Play.Hp(l.enemy), 955 - 5 * 10, 955 - 5 * 7);
	}

	[Fact]
	public void AWeaponWhoseProjectileTypeNoBranchKnowsFiresNothing()
	{
		Level l = Target();
		l.player.GetComponent<ScWeapon>().m_projectile_type = 4;
		Input.SetMouseButton(0, true);
		Play.Seconds(1);
		Assert.Equal(1000, Play.Hp(l.enemy));
		Assert.Null(GameObject.FindGameObjectWithTag("Bullet"));
		Assert.False(l.player.GetComponent<AudioSource>().isPlaying);
	}
}

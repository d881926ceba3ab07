using UnityEngine;
using Xunit;

public class PickupTests
{
	[Fact]
	public void AWeaponPickupChangesTheWeaponAndArmsFlashesAndIsGone()
	{
		Level l = Play.Start(l =>
		{
			Play.Quiet(l);
			l.weaponPickup.GetComponent<ScWeaponPickup>().m_weapontype = "meleeplayer";
		});
		Assert.Equal("melee", Play.Sprite(l.weaponPickup));
		Play.Put(l.player, 0, 11);
		Play.Seconds(0.04f);
		Assert.Equal(3, l.player.GetComponent<ScWeapon>().m_projectile_type);
		Assert.Equal(2, l.arms.GetComponent<Animator>().GetInteger("weapon"));
		Assert.True(l.pickupFlash.GetComponent<SpriteRenderer>().color.a > 0);
		Assert.True(l.weaponPickup == null);
	}

	[Theory]
	[InlineData("donught", 40, 41)]
	[InlineData("gola", 40, 60)]
	[InlineData("gola6p", 40, 90)]
	[InlineData("gola6p", 90, 100)]
	public void AHealingPickupHealsByItsKindUpToMaxHp(string kind, int before, int after)
	{
		Level l = Play.Start(l =>
		{
			Play.Quiet(l);
			l.healing.GetComponent<ScHealingPickup>().m_healingType = kind;
			l.player.GetComponent<ScLife>().m_hp = before;
		});
		Assert.Equal(kind, Play.Sprite(l.healing));
		Play.Put(l.player, 0, 13);
		Engine.RunFrame();
		Assert.Equal(after, Play.Hp(l.player));
		Assert.True(l.healing == null);
	}

	[Fact]
	public void AKeyPickupGivesItsKey()
	{
		Level l = Play.Start(Play.Quiet);
		Play.Put(l.player, 0, 15);
		Engine.RunFrame();
		Assert.True(l.key == null);
		Assert.True(l.player.GetComponent<ScPlayer>().HasKey("red"));
	}
}

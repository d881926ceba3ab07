using UnityEngine;
using Xunit;

public class DamageTests
{
	[Fact]
	public void AnEnemyBulletLowersThePlayersHpAndTheHpTextFaceAndFlashFollow()
	{
		Level l = Play.Start(Play.Quiet);
		ScEnemyWeapon gun = l.enemy.GetComponent<ScEnemyWeapon>();
		gun.SetWeapon("machinegun");
		Play.Seconds(0.2f);
		gun.Fire(true);
		for (int i = 0; i < 50 && Play.Hp(l.player) == 100; i++)
			Engine.RunFrame();
		Engine.RunFrame();
		Assert.Equal(95, Play.Hp(l.player));
		Assert.Equal("95", l.hp.GetComponent<TextMesh>().text);
		Assert.Equal("face4", Play.Sprite(l.face));
		Assert.True(l.damageFlash.GetComponent<SpriteRenderer>().color.a > 0);
		Play.Seconds(1);
		Assert.Equal("face0", Play.Sprite(l.face));
		Assert.Equal(0, l.damageFlash.GetComponent<SpriteRenderer>().color.a);
	}

	[Theory]
	[InlineData(81, "face0")]
	[InlineData(80, "face1")]
	[InlineData(50, "face2")]
	[InlineData(0, "face3")]
	public void TheFaceFollowsTheHpThresholds(int hp, string face)
	{
		Level l = Play.Start(Play.Quiet);
		l.player.GetComponent<ScLife>().m_hp = hp;
		Engine.RunFrame();
		Assert.Equal(face, Play.Sprite(l.face));
	}

	[Fact]
	public void HpBelowZeroKillsThePlayerWhoLosesControlAndGameOverFollowsFiveSecondsLater()
	{
		Level l = Play.Start(Play.Quiet);
		ScLife life = l.player.GetComponent<ScLife>();
		life.Damage(100);
		Input.SetAxis("Vertical", 1);
		Play.Seconds(0.1f);
		Assert.True(l.player.transform.position.z > 0);
		life.Damage(1);
		Vector3 at = l.player.transform.position;
		Play.Seconds(4.9f);
		Assert.Equal(at, l.player.transform.position);
		Assert.Null(Application.requestedLevel);
		Play.Seconds(0.2f);
		Assert.Equal("gameover", Application.requestedLevel);
	}

	[Fact]
	public void ADeadEnemyStopsAndItsColliderIsOff()
	{
		Level l = Play.Start();
		Vector3 at = l.enemy.transform.position;
		for (int i = 0; i < 200 && at == l.enemy.transform.position; i++)
			Engine.RunFrame();
		l.enemy.GetComponent<ScLife>().Damage(91);
		at = l.enemy.transform.position;
		Play.Seconds(2);
		Assert.Equal(at, l.enemy.transform.position);
		Assert.False(l.enemy.GetComponent<BoxCollider>().enabled);
		Assert.True(l.enemy.GetComponent<Animator>().GetBool("dead"));
	}
}

using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Theory]
	[InlineData("machinegun", 5)]
	[InlineData("pistol", 15)]
	public void ARangedEnemyThatSeesThePlayerShootsShotsThatHurtAndItsAnimationFollowsItsMovement(string gun, int damage)
	{
		Level l = Play.Start(l => l.enemy.GetComponent<ScEnemy>().m_weapon = gun);
		Animator animator = l.enemy.GetComponent<Animator>();
		bool walked = false;
		for (int i = 0; i < 300; i++)
		{
			Vector3 at = l.enemy.transform.position;
			Engine.RunFrame();
			bool moved = at != l.enemy.transform.position;
			walked |= moved;
			Assert.Equal(moved, animator.GetInteger("state") >= 2);
		}
		Assert.True(walked);
		Assert.True(animator.GetBool("fire"));
		Assert.True(Play.Hp(l.player) < 100);
		Assert.Equal(0, (100 - Play.Hp(l.player)) % damage);
	}

	[Fact]
	public void AnEnemyThatLostSightOfThePlayerStopsWhenCombatEnds()
	{
		Level l = Play.Start();
		// Hidden behind the red door at 4.2 s, the player is given up 5 s later, while the seeded enemy walks.
		Play.Seconds(4.2f);
		Play.Put(l.player, 0, 22);
		Play.Seconds(6);
		Vector3 at = l.enemy.transform.position;
		Play.Seconds(2);
		Assert.Equal(at, l.enemy.transform.position);
	}

	[Fact]
	public void AMeleeEnemyComesCloseAndStrikes()
	{
		Level l = Play.Start(l => l.enemy.GetComponent<ScEnemy>().m_weapon = "melee");
		float nearest = 8;
		for (int i = 0; i < 500 && Play.Hp(l.player) == 100; i++)
		{
			Engine.RunFrame();
			nearest = System.Math.Min(nearest, (l.enemy.transform.position - l.player.transform.position).magnitude);
		}
		Assert.Equal(90, Play.Hp(l.player));
		Assert.True(nearest < 7);
		Assert.Null(GameObject.FindGameObjectWithTag("Bullet"));
	}

	[Theory]
	[InlineData(0, -1, 3)]
	[InlineData(0, 1, 2)]
	[InlineData(1, 0, 4)]
	[InlineData(-1, 0, 5)]
	public void TheEnemyAnimationWalksForwardBackLeftOrRightFromThePlayersView(float x, float z, int state)
	{
		Level l = Play.Start(Play.Quiet);
		l.enemy.GetComponent<ScSpritehandlerEnemy>().updateMovement(new Vector3(x, 0, z));
		Engine.RunFrame();
		Assert.Equal(state, l.enemy.GetComponent<Animator>().GetInteger("state"));
	}

	[Fact]
	public void TheNoiseKeepsItsCooldown()
	{
		Level l = Play.Start(Play.Quiet);
		ScNoise noise = l.noise.GetComponent<ScNoise>();
		AudioSource source = l.noise.GetComponent<AudioSource>();
		AudioClip grunt = new AudioClip("grunt", 0.5f);
		Play.Seconds(5.1f);
		noise.RequestPlay(grunt);
		Assert.True(source.isPlaying);
		Play.Seconds(1);
		noise.RequestPlay(grunt);
		Assert.False(source.isPlaying);
		Play.Seconds(4.1f);
		noise.RequestPlay(grunt);
		Assert.True(source.isPlaying);
	}
}

using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BossTests
{
	[Fact]
	public void ItsTriggerStartsTheMusicAndWakesBeanWhoWalksFlexesAProjectileAndMakesBallsThatExplode()
	{
		Level l = Play.Start(l =>
		{
			Play.Quiet(l);
			l.player.GetComponent<ScLife>().m_hp = 1000;
			l.laser.tag = "Laser";
		});
		Vector3 start = l.bean.transform.position;
		Play.Seconds(1);
		Assert.Equal(start, l.bean.transform.position);

		Play.Put(l.player, 0, 25);
		Play.Seconds(0.04f);
		AudioSource music = l.music.GetComponent<AudioSource>();
		Assert.Equal("boss music", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.True(l.beanTrigger == null);

		List<int> hits = new List<int>();
		bool balls = false;
		for (int i = 0, hp = 1000; i < 1000; i++, hp = Play.Hp(l.player))
		{
			Engine.RunFrame();
			balls |= GameObject.FindGameObjectWithTag("Laser") != null;
			if (Play.Hp(l.player) < hp)
				hits.Add(hp - Play.Hp(l.player));
		}
		Assert.NotEqual(start, l.bean.transform.position);
		Assert.True(balls);
		Assert.Contains(10, hits);
		Assert.Contains(20, hits);
	}

	[Fact]
	public void BeansDeathOpensHisDoorAndHeSinks()
	{
		Level l = Play.Start(Play.Quiet);
		l.bean.GetComponent<ScLife>().Damage(101);
		Play.Seconds(1);
		Assert.True(l.beanDoor.transform.position.y > 1.5f);
		Assert.True(l.bean.transform.position.y < 11);
		Assert.False(l.bean.GetComponent<BoxCollider>().enabled);
		Assert.True(l.bean.GetComponent<Animator>().GetBool("died"));
	}
}

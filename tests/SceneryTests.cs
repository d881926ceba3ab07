using UnityEngine;
using Xunit;

public class SceneryTests
{
	[Fact]
	public void TilesTakeOneOfTheirSpritesAndBillboardsTurnToThePlayer()
	{
		Level l = Play.Start(Play.Quiet);
		Assert.Contains(l.floor.GetComponent<SpriteRenderer>().sprite, l.floor.GetComponent<ScFloor>().m_sprites);
		Assert.Contains(l.wall.GetComponent<SpriteRenderer>().sprite, l.wall.GetComponent<ScWall>().m_sprites);
		Assert.Contains(l.roof.GetComponent<SpriteRenderer>().sprite, l.roof.GetComponent<ScRoof>().sprites);
		Play.Put(l.player, 5, 3);
		Engine.RunFrame();
		Assert.Equal(new Vector3(1, 0, 0), l.plant.transform.forward);
	}

	[Fact]
	public void TheHitSpriteFliesOffAndEffectsAreRemovedAfterTheirLifetime()
	{
		Level l = Play.Start(l =>
		{
			Play.Quiet(l);
			l.hitSprite.tag = "Hit";
		});
		Input.SetMouseButton(0, true);
		Play.Seconds(0.5f);
		GameObject hit = GameObject.FindGameObjectWithTag("Hit");
		float y = hit.transform.position.y;
		Play.Seconds(0.2f);
		Assert.True(hit.transform.position.y > y);
		Play.Seconds(0.5f);
		Assert.True(hit == null);

		GameObject dying = new GameObject("Dying enemy");
		dying.AddComponent<ScEnemyDyingScript>();
		Play.Seconds(2.9f);
		Assert.False(dying == null);
		Play.Seconds(0.2f);
		Assert.True(dying == null);
	}
}

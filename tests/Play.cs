using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Builds the start's level, runs its first frame, and runs the frames that a test asks for.
static class Play
{
	public static Level Start(Action<Level> setup = null)
	{
		Engine.Clear();
		UnityEngine.Random.InitState(7);
		Level l = Level.Build();
		setup?.Invoke(l);
		Engine.RunFrame();
		return l;
	}

	// Leaves the enemy standing, as a target.
	public static void Quiet(Level l) { l.enemy.GetComponent<ScEnemy>().enabled = false; }

	public static void Seconds(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.step); i++)
			Engine.RunFrame();
	}

	public static int Hp(GameObject g) { return g.GetComponent<ScLife>().GetHp(); }
	public static void Put(GameObject g, float x, float z) { g.transform.position = new Vector3(x, g.transform.position.y, z); }
	public static string Sprite(GameObject g) { return g.GetComponent<SpriteRenderer>().sprite?.name; }
}

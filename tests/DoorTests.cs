using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DoorTests
{
	[Fact]
	public void ForcedOpenDoorRisesByItsSpeedAndStopsAtItsTop()
	{
		Engine.Clear();
		GameObject door = new GameObject("door");
		door.transform.position = new Vector3(0, 1, 0);
		door.transform.localScale = new Vector3(4, 0.2f, 1);
		door.AddComponent<AudioSource>();
		ScDoor script = door.AddComponent<ScDoor>();
		script.m_speed = 0.5f;
		Engine.RunFrame();
		script.ForceOpen();
		Engine.RunFrame();
		Assert.Equal(1.5f, door.transform.position.y, 4);
		for (int i = 0; i < 10; i++)
			Engine.RunFrame();
		Assert.Equal(3f, door.transform.position.y, 4);
	}
}

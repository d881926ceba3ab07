using UnityEngine;
using Xunit;

public class DoorTests
{
	[Fact]
	public void FiringAtADoorOpensItOnlyWithinReachWithItsKeyOrWhenItIsOpen()
	{
		Level l = Play.Start(Play.Quiet);
		Input.SetMouseButton(0, true);
		Play.Put(l.player, 1, 16);
		Play.Seconds(0.5f);
		Assert.Equal(1.5f, l.door.transform.position.y);

		l.player.GetComponent<ScPlayer>().AddKey("red");
		Play.Put(l.player, 1, 14);
		Play.Seconds(0.5f);
		Assert.Equal(1.5f, l.door.transform.position.y);

		Play.Put(l.player, 1, 16);
		Play.Seconds(3);
		Assert.Equal(31.5f, l.door.transform.position.y);
		Play.Seconds(1);
		Assert.Equal(31.5f, l.door.transform.position.y);

		l.beanDoor.GetComponent<ScDoor>().m_lock = "open";
		Play.Put(l.player, 1, 51);
		Play.Seconds(0.1f);
		Assert.True(l.beanDoor.transform.position.y > 1.5f);
	}

	[Fact]
	public void AForcedDoorRisesByItsSpeedWhateverItsLockAndStopsAtItsTop()
	{
		Level l = Play.Start(Play.Quiet);
		l.beanDoor.GetComponent<ScDoor>().ForceOpen();
		Engine.RunFrame();
		Assert.Equal(2, l.beanDoor.transform.position.y, 4);
		Play.Seconds(2);
		Assert.Equal(31.5f, l.beanDoor.transform.position.y);
	}
}

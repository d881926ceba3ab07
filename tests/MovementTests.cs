using UnityEngine;
using Xunit;

public class MovementTests
{
	[Fact]
	public void ThePlayerWalksWhereTheCameraLooksAndTheMouseTurnsItWithinItsPitchLimits()
	{
		Level l = Play.Start();
		Input.SetAxis("Mouse X", 30);
		Input.SetAxis("Mouse Y", -10);
		Engine.RunFrame();
		Input.SetAxis("Mouse X", 0);
		Input.SetAxis("Mouse Y", 0);
		Assert.Equal(new Vector3(30, 90, 0), l.cam.transform.localEulerAngles);

		Input.SetAxis("Vertical", 1);
		Play.Seconds(0.22f);
		Assert.Equal(new Vector3(1, 1, 0), l.player.transform.position);
		Assert.Equal(new Vector3(1, 1.5f, 0), l.cam.transform.position);

		Input.SetAxis("Mouse Y", -100);
		Engine.RunFrame();
		Assert.Equal(60, l.cam.transform.localEulerAngles.x, 3);
		Input.SetAxis("Mouse Y", 100);
		Engine.RunFrame();
		Assert.Equal(300, l.cam.transform.localEulerAngles.x, 3);
	}
}

/*
 * Each frame the current step is the first whose done check is false. The camera turns toward its
 * target by at most 15 degrees, the player walks while farther than near on the ground plane, and
 * fires if the step says so. A status line is printed every 50 frames, one second at 0.02 s a
 * frame, and on the frame a level is asked for, which ends the run.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// The host's part: builds the level, plays its frames with scripted keyboard and mouse input, and prints what a player would see.
Level l = Level.Build();
// Each step: what to turn to, how near to walk, whether to fire, and when it is done.
var steps = new (GameObject target, float near, bool fire, Func<bool> done)[]
{
	(l.enemy, 10, true, () => l.enemy.GetComponent<ScLife>().GetHp() < 0),
	(l.weaponPickup, 0, false, () => l.weaponPickup == null),
	(l.healing, 0, false, () => l.healing == null),
	(l.key, 0, false, () => l.key == null),
	(l.door, 3, true, () => l.door.transform.position.y > 10),
	(l.beanTrigger, 0, false, () => l.beanTrigger == null),
	(l.bean, 15, true, () => l.bean.GetComponent<ScLife>().GetHp() < 0),
	(l.win, 0, false, () => false),
};
string[] weapons = { "pistol", "machinegun", "meleeplayer" };
int step = 0;
for (int frame = 0; frame <= 6000; frame++)
{
	if (frame % 50 == 0 || Application.requestedLevel != null)
	{
		// m_keys is private, so it is read by reflection.
		var keys = (List<string>)typeof(ScPlayer).GetField("m_keys", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l.player.GetComponent<ScPlayer>());
		Console.WriteLine($"t {Time.time,5:F1} s | hp {l.player.GetComponent<ScLife>().GetHp(),3} (text \"{l.hp.GetComponent<TextMesh>().text}\")"
			+ $" | weapon {weapons[l.arms.GetComponent<Animator>().GetInteger("weapon")]} | keys [{string.Join(", ", keys)}]"
			+ $" | door y {l.door.transform.position.y:F1} | enemy hp {l.enemy.GetComponent<ScLife>().GetHp()}"
			+ $" | Bean hp {l.bean.GetComponent<ScLife>().GetHp()} | level asked: {Application.requestedLevel ?? "none"}");
	}
	if (Application.requestedLevel != null)
		break;
	// The last step's check always gives false, so step never runs past the array.
	while (steps[step].done())
		step++;
	Vector3 to = steps[step].target.transform.position - l.cam.transform.position;
	// Yaw to the target minus the camera's yaw, wrapped to -180..180 by +540, % 360, -180. For a
	// target at 350 and a camera at 10: 350 - 10 + 540 = 880, % 360 = 160, - 180 = -20, clamped to
	// -15.
	float turn = Mathf.Clamp((MathF.Atan2(to.x, to.z) * 180 / MathF.PI - l.cam.transform.eulerAngles.y + 540) % 360 - 180, -15, 15);
	Input.SetAxis("Mouse X", turn / l.cam.GetComponent<ScFpsCamera>().SensitivityX);
	Input.SetAxis("Vertical", MathF.Sqrt(to.x * to.x + to.z * to.z) > steps[step].near ? 1 : 0);
	// Held for frames 0 to 4 of every 10, so the button goes down once every 10 frames.
	Input.SetMouseButton(0, steps[step].fire && frame % 10 < 5);
	Engine.RunFrame();
}

/*
 * Boots the Capture scene fresh and drives it by key presses. It checks that the smash animation
 * stays frozen until M and that W zooms the trailer camera out to its end framing.
 */
using UnityEngine;
using Xunit;

public class CaptureTests
{
	[Fact]
	public void HumbabaSmashHoldsStillUntilM()
	{
		Fresh.Start();
		Scenes.Boot("Capture");
		Play.Do("wait 0.1");
		HumbabaSmashAnim humbaba = (HumbabaSmashAnim)Assert.Single(Object.FindObjectsOfType(typeof(HumbabaSmashAnim)));
		// A speed of 0 holds the smash still, and M sets it to 1.
		Assert.Equal(0f, humbaba.animation["smash"].speed);
		Play.Do("press M");
		Assert.Equal(1f, humbaba.animation["smash"].speed);
	}

	[Fact]
	public void WRevealsTheEnemiesInTwoSecondsAtHalfSpeed()
	{
		Fresh.Start();
		Scenes.Boot("Capture");
		// W also sets the game at half speed (EnemyAnimations), so the 2 s reveal takes 4.
		Play.Do("press W", "wait 2.5");
		LaunchTrailerCameraScript rig = (LaunchTrailerCameraScript)Assert.Single(Object.FindObjectsOfType(typeof(LaunchTrailerCameraScript)));
		Camera lens = rig.GetComponentInChildren<Camera>();
		// Halfway through the slowed reveal the size lies between 20 and 25; by the end it is
		// exactly 25.
		Assert.InRange(lens.orthographicSize, 20f, 24.9f);
		Play.Do("wait 2");
		Assert.Equal(25f, lens.orthographicSize);
		Assert.Equal(new Vector3(-140f, 104f, 31f), rig.transform.position);
	}
}

/*
 * Builds a bare camera rig by hand: a parent holding an Animation and the behaviour under test,
 * with a child Camera of orthographic size 14.2. Each test then holds keys through Engine.SetKey
 * and advances time with Engine.Step and Engine.Run, checking where the rig has moved or how far
 * the camera has zoomed.
 */
using UnityEngine;
using Xunit;

public class CameraRigTests
{
	static GameObject Rig<T>(Vector3 a_start) where T : MonoBehaviour, new()
	{
		Fresh.Start();
		GameObject rig = new GameObject("Rig");
		rig.transform.position = a_start;
		rig.AddComponent<Animation>();
		rig.AddComponent<T>();
		GameObject lens = new GameObject("Camera");
		lens.AddComponent<Camera>().orthographicSize = 14.2f;
		lens.transform.parent = rig.transform;
		Engine.Step();
		return rig;
	}

	[Fact]
	public void HoldingMPansTheCameraToItsEndPointAndAlpha1SnapsBack()
	{
		GameObject rig = Rig<CameraPan>(new Vector3(0f, 87.5f, 100f));
		Engine.SetKey(KeyCode.M, true);
		Engine.Run(2f);
		Engine.SetKey(KeyCode.M, false);
		float afterTwo = rig.transform.position.x;
		Assert.InRange(afterTwo, -150f, -10f);
		// The last tween, begun on the last frame M was held, plays out its eight seconds.
		Engine.Run(1f);
		Assert.True(rig.transform.position.x < afterTwo);
		Engine.Run(7.5f);
		// Once every tween has played out, the pan ends 170 units left of where it began.
		Assert.Equal(new Vector3(-170f, 87.5f, 100f), rig.transform.position);

		Engine.SetKey(KeyCode.Alpha1, true);
		Engine.Step();
		Assert.Equal(new Vector3(0f, 87.5f, 100f), rig.transform.position);
	}

	[Fact]
	public void OutroZoomWidensOverTwentySecondsOnlyOnce()
	{
		GameObject rig = Rig<CameraLaunchTrailerOutro>(Vector3.zero);
		Engine.SetKey(KeyCode.Minus, true);
		Engine.Step();
		Engine.SetKey(KeyCode.Minus, false);
		// Just under ten seconds into the twenty, the size is halfway from 14.2 to 22.5: (14.2 +
		// 22.5) / 2 = 18.35.
		Engine.Run(10f - Engine.FrameTime);
		Camera lens = rig.GetComponentInChildren<Camera>();
		Assert.Equal(18.35f, lens.orthographicSize, 1);
		Engine.Run(11f);
		Assert.Equal(22.5f, lens.orthographicSize, 2);
		// A second press after the zoom has finished leaves the size at 22.5.
		Engine.SetKey(KeyCode.Minus, true);
		Engine.Run(1f);
		Assert.Equal(22.5f, lens.orthographicSize, 2);
	}
}

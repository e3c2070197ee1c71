/*
 * Checks a camera that keeps a fixed offset from the player, a rig that eases toward the player, a
 * camera that turns with the player's rotation, and a touch-driven camera rig. Touch tests set the
 * touches on the host and run once per set, so each Fingers call is one frame of input.
 */
using FenveRen.Core.Behaviours;
using FenveRen.Core.Controllers;
using UnityEngine;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class CameraTests : SceneTest
	{
		static void Fingers(params Touch[] touches)
		{
			Host.SetTouches(touches);
			Run();
		}

		static Touch Finger(TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
		{
			return new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) };
		}

		[Fact]
		public void CameraControllerKeepsItsOffsetAndTheFollowerClosesIn()
		{
			Game(PlayerModule(10f));
			var camera = new GameObject("Camera").AddComponent<CameraController>();
			camera.playerCameraDistance = new Vector3(0, 5, -10);
			var rig = new GameObject("Rig").AddComponent<FollowPlayerBehaviour>();
			rig.transform.position = new Vector3(0, 0, -10);
			Run();
			Near(new Vector3(10, 5, -10), camera.transform.position);
			// One run moves the rig a tenth of the gap. From (0, 0, -10) toward the player at (10,
			// 0, 0) the gap is (10, 0, 10), so the rig lands at (1, 0, -9).
			Near(new Vector3(1, 0, -9), rig.transform.position);
			PlayerObject().transform.position = new Vector3(20, 0, 0);
			Run(100);
			Near(new Vector3(20, 5, -10), camera.transform.position);
			Near(new Vector3(20, 0, 0), rig.transform.position);
		}

		[Fact]
		public void RotateCameraTakesThePlayersTurnWithinItsLimit()
		{
			Game(PlayerModule());
			var turn = new GameObject("Camera").AddComponent<RotateCameraBehaviour>();
			Transform player = PlayerObject().transform;
			player.rotation = Quaternion.Euler(20, -25, 0);
			Run();
			Near(Quaternion.Euler(20, -25, 0) * Vector3.forward, turn.transform.forward);
			player.rotation = Quaternion.Euler(0, 90, 0);
			Run();
			// A 90 degree turn is limited to 30, while the earlier pitch of 20 and yaw of -25 are
			// followed as they are.
			Near(Quaternion.Euler(0, 30, 0) * Vector3.forward, turn.transform.forward);
		}

		[Fact]
		public void RtsCamPansWithinBoundsZoomsByPinchAndTurnsBySwipe()
		{
			var rig = new GameObject("Rig").AddComponent<RTSCam>();
			rig.positionBoundX = new Vector2(-2f, 2f);
			rig.rotationBoundY = new Vector2(-1f, 360f);
			Transform camera = Child(rig.gameObject, "Camera").transform;
			Fingers(Finger(TouchPhase.Moved, 960, 500, 100, 50));
			// One finger pans by a hundredth of its delta, so (100, 50) moves the rig to (1, 0,
			// 0.5). The next delta of 500 is clamped to x = 2 by positionBoundX.
			Assert.Equal(new Vector3(1, 0, 0.5f), rig.transform.position);
			Fingers(Finger(TouchPhase.Moved, 960, 500, 500));
			Assert.Equal(new Vector3(2, 0, 0.5f), rig.transform.position);
			Fingers(Finger(TouchPhase.Moved, 760, 500, -30), Finger(TouchPhase.Moved, 960, 500, 30));
			// The two fingers spread from 140 to 200 apart, and the camera moves 0.6 forward, from
			// z 0.5 to 1.1.
			Assert.Equal(new Vector3(2, 0, 1.1f), camera.position);
			Fingers(Finger(TouchPhase.Began, 1500, 100), Finger(TouchPhase.Began, 500, 100));
			Fingers(Finger(TouchPhase.Moved, 1500, 500, 0, 400), Finger(TouchPhase.Stationary, 500, 100));
			// The first swipe, right after both fingers began, leaves the heading unchanged. The
			// next upward swipe of 100 turns it by -1.25 degrees, and a third swipe of the same
			// length leaves it there.
			Assert.Equal(Vector3.forward, rig.transform.forward);
			Fingers(Finger(TouchPhase.Moved, 1500, 600, 0, 100), Finger(TouchPhase.Stationary, 500, 100));
			Assert.Equal(Quaternion.Euler(0, -1.25f, 0) * Vector3.forward, rig.transform.forward);
			Fingers(Finger(TouchPhase.Moved, 1500, 700, 0, 100), Finger(TouchPhase.Stationary, 500, 100));
			Assert.Equal(Quaternion.Euler(0, -1.25f, 0) * Vector3.forward, rig.transform.forward);
		}
	}
}

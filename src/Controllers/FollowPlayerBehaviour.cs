/*
 * Camera rig that each step moves a fraction deltaTime×speed of the way toward its target. For
 * example, with speed 5 and a step of 0.02, that is 10%.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;

namespace FenveRen.Core.Controllers{
	public class FollowPlayerBehaviour : PivotBasedCameraRig
	{
		public float speed = 5.0f;
		protected override void FollowTarget(float deltaTime)
		{
			transform.position = Vector3.Lerp(transform.position, m_Target.position, deltaTime * speed);
		}
	}
}

// Replaces the standard assets' camera rigs: a follower that calls FollowTarget each frame while
// enabled and given a target; with auto-targeting on, the object tagged "Player" is the target.
namespace UnityStandardAssets.Cameras
{
	using UnityEngine;

	public abstract class AbstractTargetFollower : MonoBehaviour
	{
		[SerializeField] protected Transform m_Target;
		[SerializeField] protected bool m_AutoTargetPlayer = true;

		protected abstract void FollowTarget(float deltaTime);

		protected virtual void Update()
		{
			if (m_Target == null && m_AutoTargetPlayer)
			{
				GameObject player = GameObject.FindGameObjectWithTag("Player");
				if (player != null) m_Target = player.transform;
			}
			if (m_Target != null) FollowTarget(Time.deltaTime);
		}
	}

	public abstract class PivotBasedCameraRig : AbstractTargetFollower { }
}

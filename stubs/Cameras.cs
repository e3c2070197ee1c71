// Replaces the standard assets' camera rigs: a follower that calls FollowTarget each frame while
// enabled and given a target; without one, the object tagged "Player" becomes the target.
namespace UnityStandardAssets.Cameras
{
	using UnityEngine;

	public abstract class AbstractTargetFollower : MonoBehaviour
	{
		[SerializeField] protected Transform m_Target;

		protected abstract void FollowTarget(float deltaTime);

		protected virtual void Update()
		{
			if (m_Target == null)
			{
				GameObject player = GameObject.FindGameObjectWithTag("Player");
				if (player != null) m_Target = player.transform;
			}
			if (m_Target != null) FollowTarget(Time.deltaTime);
		}
	}

	public abstract class PivotBasedCameraRig : AbstractTargetFollower { }
}

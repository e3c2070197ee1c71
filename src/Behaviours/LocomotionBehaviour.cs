/*
 * The agent plans the path while this component moves the transform itself. Start turns off the
 * agent's own position updates. Update projects the gap to agent.nextPosition onto local right and
 * forward, smooths it into a velocity and sets the Moving parameter. OnAnimatorMove then places
 * the transform at the agent's next position.
 */
using UnityEngine;
using UnityEngine.AI;

namespace FenveRen.Core.Behaviours{

	[RequireComponent(typeof(NavMeshAgent))]
	[RequireComponent(typeof(Animator))]
	public class LocomotionBehaviour : MonoBehaviour
	{
		Animator anim;
		NavMeshAgent agent;
		Vector2 smoothDeltaPosition = Vector2.zero;
		Vector2 velocity = Vector2.zero;

		public void Start ()
		{
			anim = GetComponent <Animator> ();
			agent = GetComponent <NavMeshAgent>();

			// Don’t update position automatically
			agent.updatePosition = false;
		}

		public void Update ()
		{
			Vector3 worldDeltaPosition = agent.nextPosition - transform.position;
			
			// Map ‘worldDeltaPosition’ to local space
			float dx = Vector3.Dot (transform.right, worldDeltaPosition);
			float dy = Vector3.Dot (transform.forward, worldDeltaPosition);
			Vector2 deltaPosition = new Vector2 (dx, dy);

			// Low-pass filter the deltaMove
			float smooth = Mathf.Min(1.0f, Time.deltaTime/0.15f);
			// The blend factor is deltaTime/0.15 capped at 1. At 60 fps that is about 0.11, so a
			// new delta takes several frames to dominate the smoothed value.
			this.smoothDeltaPosition = Vector2.Lerp (this.smoothDeltaPosition, deltaPosition, smooth);

			// Update velocity if delta time is safe
			if (Time.deltaTime > 1e-5f)
				this.velocity = smoothDeltaPosition / Time.deltaTime;

			// Moving requires a smoothed speed above 0.5 and more remaining distance than the
			// agent's radius.
			bool shouldMove = ( this.velocity.magnitude > 0.5f && agent.remainingDistance > agent.radius);

			// Update animation parameters

			this.anim.SetBool("Moving", shouldMove);

			// This expects a LookAtBehaviour on the same object. The look point is the agent's
			// next steering corner moved one unit along this object's facing.
			var look = GetComponent<LookAtBehaviour>();
			look.lookAtTargetPosition = agent.steeringTarget + transform.forward;
		}

		void OnAnimatorMove ()
		{
			// Update position to agent position
			transform.position = this.agent.nextPosition;
		}
	}

}

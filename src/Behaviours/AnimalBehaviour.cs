/*
 * Each physics step, this component sets the animal Animator's Speed_f from the NavMeshAgent.
 * Speed_f becomes 1 while the agent still has more remaining distance than its stopping distance,
 * and 0 once it arrives or is off the navmesh. Awake throws if either component is missing.
 */
using UnityEngine;
using UnityEngine.AI;
using FenveRen.Core.Interaction.ControlSchemes;
using FenveRen.Core.States;

namespace FenveRen.Core.Behaviours{
	public class AnimalBehaviour : MonoBehaviour {

		protected Animator animator;
		protected NavMeshAgent agent;


		void Awake()
		{
			this.animator = this.GetComponent<Animator>();
			this.agent = this.GetComponent<NavMeshAgent>();

            if (this.animator == null)
            {
                throw new MissingComponentException("Animator Component Required for the AnimatorBehaviour to" +
                    "function correctly.");
            }

			if (this.agent == null)
			{
				throw new MissingComponentException("NavMeshAgent Component Required for the WalkBehaviour component to" +
					"function correctly.");
			}
		}

		// Update is called once per frame
		void FixedUpdate () {
			this.CheckWalking();
		}

		public void CheckWalking () 
		{
			if (agent.isOnNavMesh)
			{
				// Each branch writes only when the value would change. For example, Speed_f at 0.4
				// with distance still remaining becomes 1, and a value of 1 is left alone.
				if (this.animator.GetFloat("Speed_f") < 1 && agent.remainingDistance > agent.stoppingDistance)
				{
					this.animator.SetFloat("Speed_f", 1);
				}
				if (this.animator.GetFloat("Speed_f") > 0 && agent.remainingDistance <= agent.stoppingDistance)
				{
					this.animator.SetFloat("Speed_f", 0);
				}

			}
			else {
				// Off the navmesh, remaining distance is not consulted and the animal is always
				// shown as standing.
				this.animator.SetFloat("Speed_f", 0);
			}
			
		}
	}
}

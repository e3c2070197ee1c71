/*
 * This component keeps a character Animator's Female and Moving parameters in step with movement.
 * Awake caches the Animator, the NavMeshAgent and an optional ControlScheme, and throws only if
 * the Animator or the agent is missing. Start writes Female once, and each LateUpdate sets Moving
 * from IsMoving. SetState turns on or off the animator bool named after an AnimatorState member,
 * and always clears Moving when it does.
 */
using UnityEngine;
using UnityEngine.AI;
using FenveRen.Core.Interaction.ControlSchemes;
using FenveRen.Core.States;
using System;

namespace FenveRen.Core.Behaviours{
	public class AnimatorBehaviour : MonoBehaviour {

		protected Animator animator;
		protected NavMeshAgent playerAgent;
		protected ControlScheme controlScheme;
		protected AnimatorState currentState;

		public bool female;

		void Awake()
		{
			this.animator = this.GetComponent<Animator>();
			this.playerAgent = this.GetComponent<NavMeshAgent>();
			this.controlScheme = this.GetComponent<ControlScheme>();

            if (this.animator == null)
            {
                throw new MissingComponentException("Animator Component Required for the AnimatorBehaviour to" +
                    "function correctly.");
            }

			if (this.playerAgent == null)
			{
				throw new MissingComponentException("NavMeshAgent Component Required for the WalkBehaviour component to" +
					"function correctly.");
			}
		}

		void Start () {
			this.animator.SetBool("Female", this.female);
		}

		// Update is called once per frame
		void LateUpdate () {
			this.CheckWalking();
		}

		public void CheckWalking () {
			if(playerAgent.isOnNavMesh){
				if(!this.animator.GetBool("Moving") && this.IsMoving())
				{
					this.animator.SetBool("Moving", true);
				}

				if(this.animator.GetBool("Moving") && !this.IsMoving()) {
					this.animator.SetBool("Moving", false);
				}
			}else{
				// An agent off the navmesh always reads as not moving, whatever any ControlScheme
				// reports.
				this.animator.SetBool("Moving", false);
			}
		}

		public bool IsMoving () {
			// The ControlScheme is fetched again on every call, so a scheme added or swapped after
			// Awake takes effect. When a scheme is present, its IsMoving decides instead of the
			// agent's distance check.
			if(this.controlScheme != this.GetComponent<ControlScheme>()) {
				this.controlScheme = this.GetComponent<ControlScheme>();
			}
			if(this.controlScheme != null){
				return this.controlScheme.IsMoving();
			}
			return this.playerAgent.remainingDistance > this.playerAgent.stoppingDistance;
		}

		public void SetState (AnimatorState state, bool value) {
			// HasState looks on layer 0 for a state whose hash equals the enum's integer value.
			// Only if that state exists is the bool named after the enum member set.
			if(this.animator.HasState(0, (int)state)){
				string name = Enum.GetName(typeof(AnimatorState), state);
				this.animator.SetBool(name, value);
				this.animator.SetBool("Moving", false);
			}
		}
	}
}

/*
 * Base class for agent movement. Start caches the NavMeshAgent and throws if it is absent. Each
 * FixedUpdate calls the overridable Walk, and Stop and Continue pause and resume the agent.
 */
using UnityEngine;
using UnityEngine.AI;

namespace FenveRen.Core.Behaviours{
	public class WalkBehaviour : MonoBehaviour {

		protected NavMeshAgent agent;

		// Use this for initialization
		public virtual void Start () {
			// Subclasses that override Start must call base.Start, so that agent is set before
			// Walk or Stop uses it.
			this.agent = this.GetComponent<NavMeshAgent>();

			if (agent == null)
			{
				throw new MissingComponentException("NavMeshAgent Component Required for the WalkBehaviour component to" +
					"function correctly.");
			}
		}

		// Update is called once per frame
		public virtual void Update () {

		}

		public virtual void FixedUpdate () 
		{
			this.Walk();	
		}
		
		public virtual void Walk () {

		}

		public virtual void Stop () {
			this.agent.isStopped = true;
		}

		public virtual void Continue () {
			this.agent.isStopped = false;
		}
	}
}

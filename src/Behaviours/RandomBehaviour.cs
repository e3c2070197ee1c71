/*
 * Every frame, this component runs one action chosen at random from the actions list. Start only
 * checks that a NavMeshAgent exists and throws if it does not.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections.Generic;
using FenveRen.Core.Behaviours.Actions;

namespace FenveRen.Core.Behaviours {
	
	public class RandomBehaviour : MonoBehaviour {

		public List<Action> actions;
		protected NavMeshAgent agent;

		// Use this for initialization

		public void Start () {
			this.agent = this.GetComponent<NavMeshAgent>();

			if (agent == null)
			{
				throw new MissingComponentException("NavMeshAgent Component Required for the WalkBehaviour component to" +
					"function correctly.");
			}
		}
		
		public void Update () {
			// The integer Range excludes its maximum, so index runs from 0 to Count-1. An empty
			// list gives index 0, and the lookup then throws.
			int index = UnityEngine.Random.Range(0, this.actions.Count);
			this.DoAction(index);
		}


		public virtual void DoAction (int index) {
			this.actions[index].Run();
		}
}
}

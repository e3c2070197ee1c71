/*
 * While Run is called once per frame, this action sends its NavMeshAgent to a random navmesh point
 * near the object every wanderTimer seconds.
 */
using UnityEngine;
using UnityEngine.AI;

namespace FenveRen.Core.Behaviours.Actions{
	public class WanderAction : Action {
		public float wanderRadius;
		public float wanderTimer;
		public NavMeshAgent agent;
		private Transform target;
		private float timer;
		
		public override void Start () {
			base.Start();
			// The timer starts full, so the first Run picks a destination straight away instead of
			// waiting a whole interval.
			this.timer = this.wanderTimer;
		}
		
		public override void Run () {
			timer += Time.deltaTime;

			if (timer >= this.wanderTimer) {
				Vector3 newPos = RandomNavSphere(transform.position, this.wanderRadius, -1);
				if(this.agent.isOnNavMesh){
					this.agent.SetDestination (newPos);
				}
				// The timer resets even when the agent is off the navmesh, so the next attempt
				// waits a full interval.
				timer = 0;
			}
		}

		public static Vector3 RandomNavSphere(Vector3 origin, float dist, int layermask) {
			NavMeshHit navHit;
			NavMesh.SamplePosition (Random.insideUnitSphere * dist + origin, out navHit, dist, layermask);
			return navHit.position;
		}
	}
}

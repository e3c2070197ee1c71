/*
 * WalkBehaviour subclass that wanders. Every physics step, Walk adds the frame time to a timer.
 * Once wanderTimer seconds have built up, it sends the agent to a random navmesh point within
 * wanderRadius and restarts the count.
 */
using UnityEngine;
using UnityEngine.AI;

namespace FenveRen.Core.Behaviours {
	public class WanderBehaviour : WalkBehaviour {

		public float wanderRadius;
		public float wanderTimer;
		private Transform target;
		private float timer;

		public override void Start () {
			base.Start();
			// The timer starts full, so the first Walk picks a destination immediately.
			this.timer = this.wanderTimer;
		}

		public override void Update () {
			base.Update();
		}
		
		// Update is called once per frame
		public override void FixedUpdate () {
			base.FixedUpdate();
		}

		public override void Walk () {
			timer += Time.deltaTime;

			if (timer >= this.wanderTimer) {
				Vector3 newPos = RandomNavSphere(transform.position, this.wanderRadius, -1);
                if (this.agent.isOnNavMesh)
                {
					this.agent.SetDestination(newPos);
                }
				// The count restarts even when the agent is off the navmesh, so the next attempt
				// waits a whole interval.
				timer = 0;
			}
		}

		public static Vector3 RandomNavSphere(Vector3 origin, float dist, int layermask) {
			NavMeshHit navHit;
			NavMesh.SamplePosition(Random.insideUnitSphere * dist + origin, out navHit, dist, layermask);
			return navHit.position;
		}
	}
}

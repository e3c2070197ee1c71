/*
 * Tells whether a NavMeshAgent has no path pending and is within its stopping distance.
 */
using UnityEngine.AI;

namespace FenveRen.Core.Utility
{
    public static class NavigationHelper
    {
        public static bool HasReachedDestination(NavMeshAgent agent)
        {
            return !agent.pathPending && agent.remainingDistance <= agent.stoppingDistance;
        }
    }
}

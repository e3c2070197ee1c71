using FenveRen.Core.Utility;
using UnityEngine;
using UnityEngine.AI;

namespace FenveRen.Core.Interaction.ControlSchemes
{
    /// <summary>
    /// How the player is controlled; PlayType puts a copy of its scheme on the player.
    /// </summary>
    public class ControlScheme : MonoBehaviour
    {
        public virtual bool IsMoving()
        {
            return !NavigationHelper.HasReachedDestination(GetComponent<NavMeshAgent>());
        }

        /// <summary>
        /// Takes the given scheme's serialized settings.
        /// </summary>
        public void CloneInto(ControlScheme scheme)
        {
            JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(scheme), this);
        }
    }
}

/*
 * Runs an assigned Interactable once at Start when CheckForCondition allows it. The base check
 * always passes, so subclasses override it to add a condition.
 */
using FenveRen.Core.Interfaces;
using UnityEngine;

namespace FenveRen.Core.Interaction
{
    public class ConditionalRunOnStart : MonoBehaviour, IConditional
    {
        public Interactable interactable;

        private void Start()
        {
            if (interactable != null && CheckForCondition())
            {
                interactable.Interact();
            }
        }

        public virtual bool CheckForCondition()
        {
            return true;
        }
    }
}

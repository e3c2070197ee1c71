/*
 * Interacts with the assigned Interactable once at Start, with no condition; nothing happens if
 * none is assigned.
 */
using UnityEngine;

namespace FenveRen.Core.Interaction
{
    public class RunOnStart : MonoBehaviour
    {
        public Interactable interactable;

        private void Start()
        {
            if (interactable != null)
            {
                interactable.Interact();
            }
        }
    }
}

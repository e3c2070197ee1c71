/*
 * Tracks the single Interactable the player may act on and runs it when the "Action" button is
 * pressed. ProximityCheck sets and clears the target as the player enters and leaves trigger
 * zones. It also toggles an action indicator that Start spawns under the player's "Marker"
 * container. Start must run before those calls, since they use that indicator.
 */
using FenveRen.Core.Interaction;
using UnityEngine;

namespace FenveRen.Core.Managers
{
    public class InteractableManager : MonoBehaviour
    {
        /// <summary>
        /// Prefab for the action indicator; one hidden instance is created at Start.
        /// </summary>
        public GameObject marker;

        private Interactable target;
        private GameObject actionIndicator;

        private void Start()
        {
            SetMarker();
        }

        private void Update()
        {
            // Polled every frame; Interact offers the same null-guarded call for use from
            // elsewhere.
            if (SimpleInput.GetButtonDown("Action"))
            {
                if (HasInteractable())
                {
                    target.Interact();
                }
            }
        }

        public void Interact()
        {
            if (target != null)
            {
                target.Interact();
            }
        }

        public void ShowActionIndicator(Interactable interactable)
        {
            target = interactable;
            actionIndicator.SetActive(true);
        }

        public void HideActionIndicator()
        {
            // Clears whatever is targeted, regardless of which interactable's zone the player
            // left.
            target = null;
            actionIndicator.SetActive(false);
        }

        public bool HasInteractable()
        {
            return target != null;
        }

        public void SetMarker()
        {
            var parent = GameManager.GetInstance<PlayerManager>().GetContainer("Marker").transform;

            actionIndicator = Instantiate(marker);
            actionIndicator.SetActive(false);
            actionIndicator.transform.SetParent(parent);
            // Local zero places the indicator exactly at the container's origin.
            actionIndicator.transform.localPosition = Vector3.zero;
        }

        public bool IsTarget(Interactable target)
        {
            // Reference comparison; passing null returns true when there is no target.
            return this.target == target;
        }
    }
}

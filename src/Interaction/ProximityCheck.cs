/*
 * While the player is inside this sphere trigger, the Interactable on the same object is the
 * InteractableManager's target. Entering sets the target and shows the action indicator; leaving
 * hides the indicator and clears the target.
 */
using FenveRen.Core.Managers;
using UnityEngine;

namespace FenveRen.Core.Interaction
{
    [RequireComponent(typeof(SphereCollider))]
    public class ProximityCheck : BaseProximityCheck
    {
        protected Interactable interactable;

        public override void Start()
        {
            base.Start();

            // Null if the object has no Interactable, in which case the manager receives null as
            // its target.
            interactable = GetComponent<Interactable>();
        }

        public override void OnTriggerEnter(Collider collider)
        {
            if (collider.gameObject.tag == playerTag)
            {
                GameManager.GetInstance<InteractableManager>().ShowActionIndicator(interactable);
            }
        }

        public override void OnTriggerExit(Collider collider)
        {
            if (collider.gameObject.tag == playerTag)
            {
                GameManager.GetInstance<InteractableManager>().HideActionIndicator();
            }
        }
    }
}

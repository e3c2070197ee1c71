/*
 * Base for things the player walks to and uses. MoveToInteraction points a NavMeshAgent at this
 * object. Update then waits for arrival, calls Interact once and turns the player to face the
 * object. Interact saves an action, and subclasses override it with their own behaviour. Start
 * spawns an optional indicator prefab as a child.
 */
using FenveRen.Core.Data;
using FenveRen.Core.Utility;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

namespace FenveRen.Core.Interaction
{
    [RequireComponent(typeof(Collider))]
    public class Interactable : MonoBehaviour
    {
        /// <summary>
        /// Invoked when an interaction finishes; Sequence subscribes its Next here, and NPC hands
        /// it to the dialogue screen as the close event.
        /// </summary>
        [Header("Event Listeners")]
        public UnityEvent onExecutionComplete;

        [Header("Indicator Settings")]
        public Indicator indicator;

        [Header("Other Settings")]
        [HideInInspector]
        public NavMeshAgent playerAgent;

        /// <summary>
        /// Guards Update so that Interact fires once per MoveToInteraction call; it is reset there.
        /// </summary>
        private bool hasInteracted;
        /// <summary>
        /// The agent destination captured in MoveToInteraction; Update stops waiting once the agent
        /// is sent somewhere else.
        /// </summary>
        private Vector3 destination;
        
        protected GameObject indicatorObject;
        protected GameObject mapIndicatorObject;
        
        public virtual void Start()
        {
            SetIndicator();
        }

        public virtual void MoveToInteraction(NavMeshAgent playerAgent)
        {
            hasInteracted = false;
            this.playerAgent = playerAgent;

            // A destination can only be set while the agent is on a NavMesh; off it, only the
            // agent reference and the flag are updated.
            if (this.playerAgent.isOnNavMesh)
            {
                // The agent halts 2 units short of this object's position.
                this.playerAgent.stoppingDistance = 2.0f;
                this.playerAgent.destination = transform.position;
                // Read back from the agent rather than copied from transform.position, so the
                // equality test in Update compares against the value the agent itself reports.
                destination = this.playerAgent.destination;
            }
        }

        public virtual void Update()
        {
            // Runs at most once per MoveToInteraction, because hasInteracted is set after the
            // first arrival, and only while the agent still heads here.
            if (hasInteracted == false && playerAgent != null && playerAgent.destination == destination)
            {
                if (NavigationHelper.HasReachedDestination(playerAgent))
                {
                    Interact();
                    EnsureLookDirection();

                    hasInteracted = true;
                }
            }
        }

        private void EnsureLookDirection()
        {
            // Automatic rotation is turned off while LookAt turns the transform, then handed back
            // to the agent.
            playerAgent.updateRotation = false;

            // Uses the player's own height so LookAt turns only around the vertical axis; for
            // example, an object 3 units higher does not tilt the player upward.
            var target = new Vector3(transform.position.x, playerAgent.transform.position.y, transform.position.z);

            playerAgent.transform.LookAt(target);

            playerAgent.updateRotation = true;
        }

        public virtual void Interact()
        {
            // The Action returned by SaveAction is not kept here.
            SaveAction();

            Debug.Log("Interacting with base class.");
        }

        public void SetIndicator()
        {
            if (indicator != null && indicator.prefab != null)
            {
                indicatorObject = Instantiate(indicator.prefab);

                // Parenting first makes the next two values offsets relative to this object.
                indicatorObject.transform.SetParent(transform);
                indicatorObject.transform.localPosition = indicator.position;
                indicatorObject.transform.localRotation = Quaternion.Euler(indicator.rotation);
            }
        }

        public void SetMapIndicator()
        {
            if (indicator != null && indicator.prefab != null)
            {
                // A separate copy of the same indicator prefab, tracked in mapIndicatorObject.
                mapIndicatorObject = Instantiate(indicator.prefab);
                mapIndicatorObject.transform.SetParent(transform);
                mapIndicatorObject.transform.localPosition = indicator.position;
                mapIndicatorObject.transform.localRotation = Quaternion.Euler(indicator.rotation);
            }
        }

        public virtual Action SaveAction()
        {
            // The base version creates a fresh Action instance; subclasses may override it to
            // return a different one.
            return ScriptableObject.CreateInstance<Action>();
        }
    }
}

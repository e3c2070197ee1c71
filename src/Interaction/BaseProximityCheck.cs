/*
 * Shared base for components that react when the player enters or leaves a sphere trigger. Start
 * reads the player tag from the PlayerManager and caches the sphere collider. Subclasses override
 * the empty trigger handlers and call base.Start first, so that playerTag is set.
 */
using FenveRen.Core.Managers;
using UnityEngine;

namespace FenveRen.Core.Interaction
{
    [RequireComponent(typeof(SphereCollider))]
    public class BaseProximityCheck : MonoBehaviour
    {
        protected string playerTag;
        protected SphereCollider sphereCollider;

        public virtual void Start()
        {
            playerTag = GameManager.GetInstance<PlayerManager>().playerTag;

            sphereCollider = GetComponent<SphereCollider>();
        }

        public virtual void OnTriggerEnter(Collider collider)
        {

        }

        public virtual void OnTriggerExit(Collider collider)
        {

        }
    }
}

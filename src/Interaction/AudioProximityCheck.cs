/*
 * Sets the volume of the AudioSource on the same object as the player crosses the sphere trigger.
 * The source is silent from Start and while the player is inside, and is set to maxVolume once the
 * player leaves.
 */
using UnityEngine;

namespace FenveRen.Core.Interaction
{
    [RequireComponent(typeof(SphereCollider))]
    public class AudioProximityCheck : BaseProximityCheck
    {
        /// <summary>
        /// Volume given to the source when the player exits the trigger.
        /// </summary>
        public float maxVolume = 1.0f;

        protected AudioSource audioSource;

        // Start is called before the first frame update
        public override void Start()
        {
            // base.Start fills playerTag, which both trigger handlers compare against.
            base.Start();

            audioSource = GetComponent<AudioSource>();
            audioSource.volume = 0.0f;
        }

        public override void OnTriggerEnter(Collider collider)
        {
            if (collider.gameObject.tag == playerTag)
            {
                audioSource.volume = 0.0f;
            }
        }

        public override void OnTriggerExit(Collider collider)
        {
            if (collider.gameObject.tag == playerTag)
            {
                audioSource.volume = maxVolume;
            }
        }
    }
}

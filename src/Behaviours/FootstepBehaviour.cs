/*
 * This component plays footstep clips while the NavMeshAgent still has distance to cover. It
 * starts another clip only when the AudioSource reports it is not playing. Awake requires the
 * agent, but a missing AudioSource just means no steps are heard.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace FenveRen.Core.Behaviours{
	public class FootstepBehaviour : MonoBehaviour {

		public List<AudioClip> footstepSounds;
		protected NavMeshAgent agent;
		protected AudioSource audioSource;


		void Awake()
		{
			this.agent = this.GetComponent<NavMeshAgent>();
			this.audioSource = this.GetComponent<AudioSource>();

			if (agent == null)
			{
				throw new MissingComponentException("NavMeshAgent Component Required for the WalkBehaviour component to" +
					"function correctly.");
			}
		}

		// Update is called once per frame
		void FixedUpdate () {
			if (agent.isOnNavMesh && agent.remainingDistance > agent.stoppingDistance && audioSource != null && !audioSource.isPlaying)
			{
				this.PlayFootStepAudio();
			}
		}

        private void PlayFootStepAudio()
        {
            if (audioSource != null && footstepSounds.Count > 0)
            {
                // The integer Range excludes its maximum, so picks start at index 1 and the clip
                // that just played, stored at index 0, never repeats immediately. For example,
                // with three clips offset is 1 or 2, and with one clip it is 0.
                int offset = this.footstepSounds.Count > 1 ? UnityEngine.Random.Range(1, this.footstepSounds.Count) : 0;
                this.audioSource.clip = this.footstepSounds[offset];
                // Each step gets a random volume between 0.1 and 0.5.
                float vol = UnityEngine.Random.Range(0.1f, 0.5f);
                this.audioSource.PlayOneShot(audioSource.clip, vol);

                // The chosen clip is swapped into slot 0 so that the next pick skips it.
                this.footstepSounds[offset] = this.footstepSounds[0];
                this.footstepSounds[0] = audioSource.clip;
            }
        }
    }
}

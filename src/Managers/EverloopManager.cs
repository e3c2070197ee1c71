using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Managers
{
	/// <summary>
	/// Switches the layered tracks of the EverloopController on this object, choosing them by clip
	/// name.
	/// </summary>
	public class EverloopManager : MonoBehaviour
    {
		/// <summary>
		/// Audio sources to use.
		/// </summary>
		private List<AudioSource> currentAudioSources = new List<AudioSource>();

		/// <summary>
		/// The everloop controller.
		/// </summary>
		private EverloopController controller;

		/// <summary>
		/// Awake this instance.
		/// </summary>
		void Awake()
        {
			controller = GetComponent<EverloopController>();
			currentAudioSources = new List<AudioSource> (GetComponents<AudioSource> ());
		}

		/// <summary>
		/// On frame update.
		/// </summary>
		void Update()
        {
		}

		/// <summary>
		/// Stop any currently playing audio.
		/// </summary>
		public void StopAll()
        {
			controller.StopAll ();
        }

		/// <summary>
		/// Sets the audio clips to play.
		/// </summary>
		public void SetAudioClips(List<string> clips)
        {
			List<AudioSource> layers = GetAudioSources(clips);
			// Everything fades out over one second, then the chosen layers fade in over one
			// second.
			controller.FadeOutAll (1f, true);
			foreach (AudioSource layer in layers)
			{
				controller.FadeInLayer (layer, 1f, true);
			}
		}

		/// <summary>
		/// Gets the audio sources which match the list of provided names.
		/// </summary>
		/// <returns>The audio sources.</returns>
		/// <param name="clipsToPlay">Clips to play.</param>
		public List<AudioSource> GetAudioSources(List<string> clipsToPlay)
        {
			// The controller's tracks replace the list gathered in Awake.
			currentAudioSources = controller.tracks;
			List<AudioSource> layers = new List<AudioSource>();
			foreach (string clip in clipsToPlay)
			{
				AudioSource layer = currentAudioSources.Find(delegate(AudioSource current)
				{
					// Every track needs a clip, or this throws. Names with no match are skipped,
					// and a name listed twice adds the same source twice.
					return clip == current.clip.name;
				});
				if (layer != null) {
					layers.Add (layer);
				}
			}
			return layers;
		}
	}
}

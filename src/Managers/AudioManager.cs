using UnityEngine;
using FenveRen.Core.Utility;

namespace FenveRen.Core.Managers
{
	/// <summary>
	/// Plays music and effects on inspector-assigned sources and keeps instantiated audio prefabs
	/// under one holder object.
	/// </summary>
	public class AudioManager: MonoBehaviour
    {
		public enum SourceType {Music, Effects};

		/// <summary>
		/// Name of the audio holder.
		/// </summary>
		public string audioHolderName = "Audio";

		/// <summary>
		/// Source used to play all audio.
		/// </summary>
		protected AudioSource mainSource;

		/// <summary>
		/// Source used to play effects.
		/// </summary>
		public AudioSource effectsSource;

		/// <summary>
		/// Source used to play music.
		/// </summary>
		public AudioSource musicSource;
		
		/// <summary>
		/// The audio holder object.
		/// </summary>
		protected GameObject audioHolder;

		/// <summary>
		/// On start of script.
		/// </summary>
		public void Start()
        {
			// The holder is created before the checks, so it exists even when Start throws.
			SetHolder();

			// handle when sources required aren't found
			if (musicSource == null) {
				throw new MissingComponentException ("Audio Source Component Required to play music.");
			}
			if (effectsSource == null) {
				throw new MissingComponentException ("Audio Source Component Required to play effects.");
			}
        }

		/// <summary>
		/// Update this instance.
		/// </summary>
		public void Update()
        {
		
		}

		/// <summary>
		/// Sets the holder for the sounds.
		/// </summary>
		public void SetHolder()
        {
			audioHolder = new GameObject(audioHolderName);
			audioHolder.transform.position = Vector3.zero;
        }

		/// <summary>
		/// Plays the music.
		/// </summary>
		/// <param name="music">Music.</param>
		/// <param name="loop">If set to <c>true</c> loop.</param>
		public void PlayMusic(AudioClip music, bool loop)
        {
			// Stopping first means Play always restarts from the beginning, even when the same
			// clip is passed again.
			musicSource.Stop();
			musicSource.loop = loop;
			musicSource.clip = music;
			musicSource.Play();
        }
		
		/// <summary>
		/// Plays the effect.
		/// </summary>
		/// <param name="clip">Clip.</param>
		public void PlayEffect(AudioClip clip)
        {
			// PlayOneShot overlaps with sounds already playing and leaves the source's clip
			// unchanged.
			effectsSource.PlayOneShot(clip);
        }

		/// <summary>
		/// Add an audio component to the holder.
		/// </summary>
		/// <param name="audioObject">Audio object.</param>
		public void Add(GameObject audioObject, bool clear = true)
        {
			if (clear)
            {
				Clear();
            }
			GameObject clip = Instantiate(audioObject);
			// SetParent keeps the world position; the holder sits at the origin, so the positions
			// do not shift.
			clip.transform.SetParent(audioHolder.transform);
        }

		/// <summary>
		/// Clear this instance.
		/// </summary>
		public void Clear()
        {
			for (int i = 0; i < audioHolder.transform.childCount; i++)
            {
				// Destroy is deferred, so childCount stays fixed during the loop and every child
				// is reached. An instance added after Clear is not among them.
				Destroy(audioHolder.transform.GetChild(i).gameObject);
            }
        }

		/// <summary>
		/// Adjusts the volume.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="volume">Volume.</param>
		public void AdjustVolume(SourceType type, float volume)
        {
			// Any type other than Effects adjusts the music source.
			if (type == SourceType.Effects)
            {
				effectsSource.volume = volume;
            } else
            {
				musicSource.volume = volume;
            }
        }

		/// <summary>
		/// Stop any audio playing.
		/// </summary>
		public void StopAll()
        {
			musicSource.Stop();
			effectsSource.Stop();
		}
	}

}

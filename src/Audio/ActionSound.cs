/*
 * Each time onAction fires, this component plays its clip as a sound effect through the shared
 * AudioManager. Start subscribes Action to onAction, so the clip only plays for events raised
 * after Start.
 */
using UnityEngine;
using UnityEngine.Events;
using FenveRen.Core.Managers;

namespace FenveRen.Core.Audio {
	public class ActionSound : MonoBehaviour{
		public AudioClip sound;

		public UnityEvent onAction;
		
		// Use this for initialization
		public void Start () {
			this.onAction.AddListener(this.Action);
		}

		public void Action () {
			GameManager.GetInstance<AudioManager>().PlayEffect(this.sound);
		}
	}
}

/*
 * When applied, this adjustment stops the EverloopManager if one is registered and then plays
 * musicClip through the AudioManager, with the flag set to true.
 */
using UnityEngine;
using FenveRen.Core.Flow;
using FenveRen.Core.Managers;

namespace FenveRen.Core.Audio{
	public class MusicAdjust : Adjust {
		public AudioClip musicClip;
		public override void Set () {
			if(GameManager.HasInstance<EverloopManager>()) {
				GameManager.GetInstance<EverloopManager>().StopAll();
			}
			GameManager.GetInstance<AudioManager>().PlayMusic(this.musicClip, true);
		}
	}
}

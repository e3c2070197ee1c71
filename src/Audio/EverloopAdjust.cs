/*
 * When applied, this adjustment first calls StopAll on the AudioManager and then passes the listed
 * clip names to the EverloopManager, in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using FenveRen.Core.Flow;
using FenveRen.Core.Managers;

namespace FenveRen.Core.Audio{
	public class EverloopAdjust : Adjust {
		public List<string> clips;
		public override void Set () {
			GameManager.GetInstance<AudioManager>().StopAll();
			GameManager.GetInstance<EverloopManager>().SetAudioClips(this.clips);
		}
	}
}

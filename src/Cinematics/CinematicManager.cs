/*
 * Holds an inspector list of Cinematic components. Start does nothing with them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Cinematics {

	public class CinematicManager: MonoBehaviour {

		public List<Cinematic> cinematics;

		public void Start () {

		}
	}
}

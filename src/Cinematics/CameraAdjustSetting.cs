using System;
using UnityEngine;
using FenveRen.Core.Display;

namespace FenveRen.Core.Cinematics {
	/// <summary>
	/// The camera pivot's placement for one view type; rotation is in Euler degrees.
	/// </summary>
	[Serializable]
	public class CameraAdjustSetting {
		public ViewType viewType;
		public Vector3 position;
		public Vector3 rotation;
		public bool cameraFollow;
	}
}

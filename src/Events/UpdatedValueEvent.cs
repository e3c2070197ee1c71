using System;
using UnityEngine.Events;

namespace FenveRen.Core.Events {
	/// <summary>
	/// Carries a stat's name and its value after the change.
	/// </summary>
	[Serializable]
	public class UpdatedValueEvent : UnityEvent<string, int> {
	}
}

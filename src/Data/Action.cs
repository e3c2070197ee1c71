using UnityEngine;

namespace FenveRen.Core.Data {
	/// <summary>
	/// The record of one interaction; it holds nothing yet.
	/// </summary>
	public class Action : ScriptableObject {
	}
}

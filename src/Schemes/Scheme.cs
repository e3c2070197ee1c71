using UnityEngine;

namespace FenveRen.Core.Schemes
{
	/// <summary>
	/// Base for swappable schemes. Unload does nothing unless a subclass, such as PlayType,
	/// overrides it.
	/// </summary>
	public class Scheme : MonoBehaviour
    {
		/// <summary>
		/// Unload the objects associated to the managers.
		/// </summary>
		public virtual void Unload()
        {
		}
    }
}

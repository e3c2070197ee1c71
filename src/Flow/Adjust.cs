using UnityEngine;

namespace FenveRen.Core.Flow {
	/// <summary>
	/// Base of the adjusts: Start applies Set once.
	/// </summary>
	public class Adjust : MonoBehaviour {
		public Context context;

		public virtual void Start () {
			this.Set();
		}

		public virtual void Set () {}
	}
}

using UnityEngine;

namespace FenveRen.Core.Behaviours{
	/// <summary>
	/// Hands lookAtTargetPosition to the Animator's look-at during its IK pass.
	/// </summary>
	public class LookAtBehaviour : MonoBehaviour {
		public Vector3 lookAtTargetPosition;

		void OnAnimatorIK (int layerIndex) {
			Animator animator = this.GetComponent<Animator>();
			animator.SetLookAtPosition(this.lookAtTargetPosition);
			animator.SetLookAtWeight(1);
		}
	}
}

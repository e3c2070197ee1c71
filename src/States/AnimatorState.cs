namespace FenveRen.Core.States {
	public enum AnimatorState {
		// The value is the Attack state's hash in the player's Animator.
		Attack = 1080829965
	}
}

using UnityEngine;

namespace FenveRen.Core.Behaviours{
	/// <summary>
	/// Fades its renderer while BeTransparent keeps being called, then fades back and restores the
	/// original material.
	/// </summary>
	public class TransparencyBehaviour : MonoBehaviour {
		public Material TransparentMaterial;
		public float FadeInTimeout = 0.6f;
		public float FadeOutTimeout = 0.2f;
		public float TargetTransparency = 0.3f;

		private Renderer currentRenderer;
		private Material originalMaterial;
		private float alpha = 1f;
		private bool transparent;

		public void BeTransparent () {
			if (this.originalMaterial == null) {
				this.currentRenderer = this.GetComponent<Renderer>();
				this.originalMaterial = this.currentRenderer.material;
				this.currentRenderer.material = new Material(this.TransparentMaterial);
			}
			this.transparent = true;
		}

		/// <summary>
		/// Runs after every Update, so a frame without a BeTransparent call turns the fade back.
		/// </summary>
		void LateUpdate () {
			if (this.originalMaterial == null) {
				return;
			}
			float timeout = this.transparent ? this.FadeInTimeout : this.FadeOutTimeout;
			this.alpha = Mathf.MoveTowards(this.alpha, this.transparent ? this.TargetTransparency : 1f, (1f - this.TargetTransparency) * Time.deltaTime / timeout);
			Color colour = this.currentRenderer.material.color;
			colour.a = this.alpha;
			this.currentRenderer.material.color = colour;

			if (!this.transparent && this.alpha >= 1f) {
				this.currentRenderer.material = this.originalMaterial;
				Destroy(this);
			}
			this.transparent = false;
		}
	}
}

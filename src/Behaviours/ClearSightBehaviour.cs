/*
 * Each frame, this component casts a ray forward from this object up to DistanceToPlayer and tells
 * every renderer the ray hits to become transparent. Objects in front of it along that line
 * therefore fade.
 */
using UnityEngine;

namespace FenveRen.Core.Behaviours{
	public class ClearSightBehaviour : MonoBehaviour {
		public Material TransparentMaterial;
		public float DistanceToPlayer = 5.0f;

		public float FadeInTimeout = 0.6f;
		public float FadeOutTimeout = 0.2f;
		public float TargetTransparency = 0.3f;
		
		void Update ()
		{
			RaycastHit[] hits = Physics.RaycastAll (transform.position, transform.forward, this.DistanceToPlayer);
			
			foreach (RaycastHit hit in hits) 
			{
				Renderer currentRenderer =  hit.collider.GetComponent<Renderer>();

				if(currentRenderer != null)
				{
					// try find transparency behaviour
					TransparencyBehaviour transparencyAnimation = currentRenderer.GetComponent<TransparencyBehaviour>();

					// if behaviour not found add it
					if(transparencyAnimation == null)
					{
						// The first hit on a renderer gives it a TransparencyBehaviour with this
						// component's current settings copied in. Later hits reuse that behaviour,
						// so changing these fields afterwards does not reach renderers that are
						// already set up.
						transparencyAnimation = currentRenderer.gameObject.AddComponent<TransparencyBehaviour>();
						transparencyAnimation.TransparentMaterial = this.TransparentMaterial;
						transparencyAnimation.FadeInTimeout = this.FadeInTimeout;
						transparencyAnimation.FadeOutTimeout = this.FadeOutTimeout;
						transparencyAnimation.TargetTransparency = this.TargetTransparency;
					}

					// BeTransparent is called again on every frame in which the object is still
					// hit.
					transparencyAnimation.BeTransparent();
				}
			}
		}
	}
}

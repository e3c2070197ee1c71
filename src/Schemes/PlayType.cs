using System.Collections.Generic;
using UnityEngine;
using FenveRen.Core.Data;
using FenveRen.Core.Display;
using FenveRen.Core.Managers;
using FenveRen.Core.Interaction.ControlSchemes;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Events;

namespace FenveRen.Core.Schemes
{
	/// <summary>
	/// Play mode component on a prefab. It owns the camera instance, the optional holder, the
	/// post-processing volume and the control scheme it puts on the player. PlayTypeManager calls
	/// Load only after the VR device switch has run.
	/// </summary>
	public class PlayType: Scheme {

		/// <summary>
		/// The control scheme to use.
		/// </summary>
		public GameObject controlScheme;

		/// <summary>
		/// The camera prefab to use.
		/// </summary>
		public GameObject cameraPrefab;

		/// <summary>
		/// The camera holder prefab to use.
		/// </summary>
		public GameObject cameraHolder;
		/// <summary>
		/// The extra loader for changes required in this scheme.
		/// </summary>
		public Loader extraComponentsLoader;

		/// <summary>
		/// The type of view to use.
		/// </summary>
		public ViewType viewType;

		/// <summary>
		/// Event invoked after the scheme was loaded.
		/// </summary>
		public UnityEvent onInitialised = new UnityEvent();

		/// <summary>
		/// The VR device to use.
		/// </summary>
		public string vrDevice = "none";

		/// <summary>
		/// Is the camera following the player?
		/// </summary>
		protected bool cameraFollow = true;

		/// <summary>
		/// The camera object.
		/// </summary>
		protected GameObject cameraObject;

		/// <summary>
		/// The camera holder object.
		/// </summary>
		protected GameObject cameraHolderObject;

		/// <summary>
		/// The camera.
		/// </summary>
		protected Camera camera;

		/// <summary>
		/// The post processing behaviour.
		/// </summary>
		protected PostProcessVolume behaviour;

		/// <summary>
		/// Loads the scheme's requirements.
		/// </summary>
		public void Load() {
            
			// load any extra components
			if (extraComponentsLoader != null)
            {
				// Extra components load before the camera exists, so they cannot rely on GetCamera
				// or the volume.
				extraComponentsLoader.Load();
			}

			// set the camera
			if (cameraPrefab != null)
            {
				cameraObject = Instantiate(cameraPrefab);
				// The holder is created and parented before the camera lookup; the lookup searches
				// the camera instance itself and its children, not the holder.
				SetCameraHolder();
				camera = cameraObject.GetComponentInChildren<Camera>();
			} else
            {
				// Without a camera prefab, Load stops here, so the control scheme, the volume and
				// onInitialised are all skipped.
				throw new MissingReferenceException("Camera Prefab required for this component to work");
			}

			// set control scheme to apply to player
			SetControlScheme();
			// This needs the camera found above; a camera prefab with no Camera in it makes this
			// line throw.
			SetPostProcessingBehaviour();

			// compiete load
			onInitialised.Invoke();
		}

		/// <summary>
		/// Unload any references.
		/// </summary>
		public override void Unload()
        {
			// unload any extra components
			if (extraComponentsLoader != null) {
				extraComponentsLoader.Unload();
			}

			// destroy camera
			if (cameraHolderObject != null)
            {
				// The camera is parented under the holder, so destroying the holder also destroys
				// the camera.
				Destroy(cameraHolderObject);
            } else
            {
				Destroy(cameraObject);
            }
		}

		/// <summary>
		/// Sets the post processing profile.
		/// </summary>
		/// <param name="profile">Profile.</param>
		public void SetPostProcessingProfile(PostProcessProfile profile)
        {
			// Before Load has run, behaviour is null and the profile is dropped without effect.
			if (behaviour != null)
            {
				behaviour.profile = profile;
            }
        }

		/// <summary>
		/// Sets the post processing behaviour for the camera.
		/// </summary>
		public void SetPostProcessingBehaviour()
        {
			behaviour = camera.GetComponent<PostProcessVolume>();
			if (behaviour == null) {
				// An added volume starts with default settings; only a volume already on the
				// camera keeps its configuration.
				behaviour = camera.gameObject.AddComponent<PostProcessVolume>();
			}
        }

		/// <summary>
		/// Gets the cameraObject.
		/// </summary>
		public Camera GetCamera()
        {
			return camera;
        }

		/// <summary>
		/// Gets the cameraObject game object.
		/// </summary>
		/// <returns>The cameraObject game object.</returns>
		public GameObject GetCameraGameObject()
        {
			return cameraObject;
        }

		/// <summary>
		/// Toggles the camera follow.
		/// </summary>
		/// <param name="cameraFollow">If set to <c>true</c> camera follow.</param>
		public void ToggleCameraFollow(bool cameraFollow)
        {
			this.cameraFollow = cameraFollow;
			if (cameraObject != null) {
				// Only the camera root is searched, so a follower on a child object is not
				// toggled.
				UnityStandardAssets.Cameras.AbstractTargetFollower target = this.cameraObject.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>();
				if (target != null) {
					target.enabled = cameraFollow;
				}
			}
		}

		/// <summary>
		/// Sets the camera holder.
		/// </summary>
		public void SetCameraHolder()
        {
			// if a camera holder is set, make the camera a child of it
			if (cameraHolder != null) {
				cameraHolderObject = Instantiate(cameraHolder);
				if (cameraObject != null)
				{
					cameraObject.transform.SetParent(cameraHolderObject.transform);
				}
			}
		}

		/// <summary>
		/// Sets the control scheme.
		/// </summary>
		public void SetControlScheme()
        {
			// GetInstance throws MissingComponentException when no PlayerManager module is
			// registered.
			GameObject player = GameManager.GetInstance<PlayerManager>().GetPlayer();
			if (player != null && controlScheme != null)
            {
				// Destroy is deferred to the end of the frame, so the old schemes and the new one
				// sit on the player together for the rest of this frame.
				RemoveExistingControlSchemes(player);
				ControlScheme scheme = controlScheme.GetComponent<ControlScheme>();
				if (scheme != null)
                {
					System.Type componentType = scheme.GetType();
					// AddComponent uses the runtime type, so a subclass on the prefab is recreated
					// as that subclass; CloneInto then takes its settings from the prefab's
					// component.
					ControlScheme newScheme = player.AddComponent(componentType) as ControlScheme;
					newScheme.CloneInto(scheme);
                }
            }
        }

		/// <summary>
		/// Removes the existing control schemes.
		/// </summary>
		/// <param name="player">Player.</param>
		public void RemoveExistingControlSchemes(GameObject player)
        {
			// The components are copied into a list first, so destroying them does not disturb the
			// iteration.
			List<ControlScheme> schemes = new List<ControlScheme>(player.GetComponents<ControlScheme>());
			foreach (ControlScheme scheme in schemes)
			{
				Destroy(scheme);
			}
		}
	}
}

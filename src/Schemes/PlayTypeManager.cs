using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FenveRen.Core.Data;
using FenveRen.Core.Managers;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Events;
using UnityEngine.XR;

namespace FenveRen.Core.Schemes
{
	/// <summary>
	/// Keeps one play type instance alive at a time. Switching tears down the current instance and
	/// instantiates the chosen prefab from playTypes.
	/// </summary>
	public class PlayTypeManager: MonoBehaviour {

		/// <summary>
		/// List of playTypes available.
		/// </summary>
		public List<GameObject> playTypes;

		/// <summary>
		/// Event invoked after view updated.
		/// </summary>
		public UnityEvent onUpdated = new UnityEvent();

		/// <summary>
		/// The default play type index.
		/// </summary>
		public int defaultIndex = 0;

		/// <summary>
		/// The current player type object.
		/// </summary>
		protected GameObject playTypeObject;

		/// <summary>
		/// The current play type.
		/// </summary>
		protected PlayType playType;

		/// <summary>
		/// The index of the play type.
		/// </summary>
		protected int currentIndex;

		/// <summary>
		/// On start of script.
		/// </summary>
		public void Start()
        {
			// A saved config value overrides the inspector default. Convert.ToInt16 throws on
			// non-numeric text or on values outside -32768..32767.
			defaultIndex = Convert.ToInt16(Config.Instance.Get("START_VIEW_TYPE_INDEX", defaultIndex.ToString()));
			// Listeners go on the prefab components in playTypes; Init adds the one each instance
			// uses.
			SetEventListeners();
			SetPlayType(defaultIndex);
        }

		/// <summary>
		/// Sets the event listeners so that the manager can react to scheme events.
		/// </summary>
		public void SetEventListeners()
        {
			foreach (GameObject s in playTypes)
			{
				PlayType scheme = s.GetComponent<PlayType>();
				if (scheme != null)
				{
					scheme.onInitialised.AddListener(() =>
					{
						onUpdated.Invoke();
					});
				}
			}
		}

		/// <summary>
		/// Sets the play type.
		/// </summary>
		/// <param name="name">Name.</param>
		public void SetPlayType(string name)
        {
			// The match is by substring and the first one wins: "Person" matches both
			// "FirstPerson" and "ThirdPerson". With no match the index is -1 and the prefab is
			// null, so Init only tears down.
			currentIndex = GetPlayTypeIndex(name);
			Init(GetPlayType(name));
		}

		/// <summary>
		/// Sets the play type.
		/// </summary>
		/// <param name="index">Index.</param>
		public void SetPlayType(int index)
		{
			// An out-of-range index is stored as given; GetPlayType returns null, and the current
			// play type is removed with nothing in its place.
			currentIndex = index;
			Init(GetPlayType(index));
		}

		/// <summary>
		/// Initialises the play type prefab.
		/// </summary>
		/// <param name="playTypePrefab">Play type prefab.</param>
		public void Init(GameObject playTypePrefab)
        {
			Reset();
			if (playTypePrefab != null)
            {
				playTypeObject = Instantiate(playTypePrefab);
				playType = playTypeObject.GetComponent<PlayType>();
				// Listeners added to the prefabs are not copied to the instance.
				if (playType != null)
				{
					playType.onInitialised.AddListener(onUpdated.Invoke);
				}
				// Load is not run here. The coroutine runs it at least one frame later, so
				// GetCamera returns null until then.
				SetVrMode();
            }
        }

		/// <summary>
		/// Reset the play type.
		/// </summary>
		public void Reset()
        {
            if (playTypeObject != null)
            {
				// Destroy is deferred to the end of the frame, so Unload still runs on a live
				// component. A pending Load of the old play type is stopped.
				Destroy(playTypeObject);
				StopAllCoroutines();
				if (playType != null)
				{
					playType.Unload();
				}
				playType = null;
				playTypeObject = null;
			}
		}

		/// <summary>
		/// Gets the play type object.
		/// </summary>
		/// <returns>The play type.</returns>
		/// <param name="name">Name.</param>
		public GameObject GetPlayType(string name)
        {
			return playTypes.Find(delegate (GameObject scheme)
			{
				return scheme.name.Contains(name);
			});
		}

		/// <summary>
		/// Gets the play type object.
		/// </summary>
		/// <returns>The play type.</returns>
		/// <param name="index">Index.</param>
		public GameObject GetPlayType(int index)
		{
			if (index >= 0 && index < playTypes.Count)
            {
				return playTypes [index];
            }
			return null;
		}

		/// <summary>
		/// Gets the index of the playType scheme.
		/// </summary>
		/// <returns>The playType scheme index.</returns>
		/// <param name="name">Name.</param>
		public int GetPlayTypeIndex(string name)
		{
			return playTypes.FindIndex(delegate (GameObject scheme)
			{
				return scheme.name.Contains(name);
			});
		}

		/// <summary>
		/// Gets the current play type.
		/// </summary>
		/// <returns>The current scheme.</returns>
		public PlayType GetCurrentPlayType() {
			return playType;
		}

		/// <summary>
		/// Gets the main camera. Used when building other camera solutions.
		/// </summary>
		/// <returns>The camera.</returns>
		public Camera GetCamera()
        {
			// This throws NullReferenceException when no play type is active, for example after an
			// unmatched name.
			return playType.GetCamera();
        }

		/// <summary>
		/// Adjusts the camera.
		/// </summary>
		/// <param name="position">Position.</param>
		/// <param name="rotation">Rotation.</param>
		/// <param name="cameraFollow">If set to <c>true</c> camera follow.</param>
		public void AdjustCamera(Vector3 position, Vector3 rotation, bool cameraFollow = true)
        {
			GameObject camera = playType.GetCameraGameObject();
            if (camera != null)
            {
				Transform pivot = camera.transform.Find("Pivot");
				if (pivot != null)
                {
					pivot.localPosition = position;
					pivot.localRotation = Quaternion.Euler(rotation);
                }
			}
			ToggleCameraFollow(cameraFollow);
		}

		/// <summary>
		/// Toggles the camera follow.
		/// </summary>
		/// <param name="cameraFollow">If set to <c>true</c> camera follow.</param>
		public void ToggleCameraFollow(bool cameraFollow)
        {
			playType.ToggleCameraFollow(cameraFollow);
		}

		/// <summary>
		/// Sets the vr mode.
		/// </summary>
		public void SetVrMode()
        {
			if (playType != null)
			{
				// Only the exact, case-sensitive text "none" means no VR; any other value is used
				// as a device name.
				if (playType.vrDevice == "none")
				{
					StartCoroutine(SwitchToNone());
				}
                else
                {
					StartCoroutine(SwitchToVR());
				}
			}
        }

		/// <summary>
		/// Switchs to VR.
		/// </summary>
		/// <returns>The to vr.</returns>
		IEnumerator SwitchToVR()
		{
			string desiredDevice = playType.vrDevice;
			// The comparison ignores case, so an already loaded device is not reloaded and no
			// frame is waited.
			if (string.Compare(XRSettings.loadedDeviceName, desiredDevice, true) != 0)
			{
				XRSettings.LoadDeviceByName(desiredDevice);
				// A device load takes effect on the next frame, so Load and enabling XR must wait
				// one frame.
				yield return null;
			}
			playType.Load();
			XRSettings.enabled = true;
		}

		/// <summary>
		/// Switchs to None (for playing in unity. For when not using a vr set).
		/// </summary>
		/// <returns>The to none.</returns>
		IEnumerator SwitchToNone()
		{
			XRSettings.LoadDeviceByName("");
			// This always waits one frame, so Load runs a frame after Init on both paths.
			yield return null;
			playType.Load();
		}

		/// <summary>
		/// Gets the current vr device.
		/// </summary>
		/// <returns>The current vr device.</returns>
		public string GetCurrentVrDevice() {
			if (playType != null)
            {
				return playType.vrDevice;
            }
			// This matches PlayType's vrDevice default, so IsVrActive is false when no play type
			// exists.
			return "none";
		}

		/// <summary>
		/// Sets the post processing profile.
		/// </summary>
		/// <param name="profile">Profile.</param>
		public void SetPostProcessingProfile(PostProcessProfile profile)
		{
			if (playType != null)
			{
				playType.SetPostProcessingProfile(profile);
			}
		}

		/// <summary>
		/// Determines if a VR set is active.
		/// </summary>
		/// <returns><c>true</c> if this instance is vr active; otherwise, <c>false</c>.</returns>
		public bool IsVrActive()
        {
			return GetCurrentVrDevice() != "none";
        }

		/// <summary>
		/// Changes the type of the view.
		/// </summary>
		/// <param name="type">Type.</param>
		public void ChangeViewType(int type)
        {
			// The index is persisted so the next Start opens in this view.
			Config.Instance.Set("START_VIEW_TYPE_INDEX", type.ToString());
			SetPlayType(type);
        }
	}
}

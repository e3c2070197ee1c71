/*
 * This adjustment picks the setting whose viewType matches the current play type and passes that
 * setting's position, rotation and cameraFollow to the PlayTypeManager. In Level context it
 * reapplies the setting on every Update and whenever the manager's onUpdated fires. In other
 * contexts, neither of those paths does anything.
 */
using System.Collections.Generic;
using UnityEngine;
using FenveRen.Core.Data;
using FenveRen.Core.Flow;
using FenveRen.Core.Managers;
using FenveRen.Core.Schemes;
using FenveRen.Core.Display;
namespace FenveRen.Core.Cinematics {
	public class CameraAdjust : Adjust {

		public bool checkContinuously;
		public List<CameraAdjustSetting> settings;
		
		protected CameraAdjustSetting currentSetting;
		
		public override void Start(){
			base.Start();
			this.currentSetting = this.GetSetting();
			// The listener is added only when Start runs in Level context.
			if(context == Context.Level){
				GameManager.GetInstance<PlayTypeManager>().onUpdated.AddListener(() => {
					Debug.Log("On Updated");
					this.Set();
				});
			}
		}

		public void Update () {
			if(context == Context.Level){
				this.Set();
			}
		}

		public override void Set () {
			this.currentSetting = this.GetSetting();
			if(this.currentSetting != null){
				GameManager.GetInstance<PlayTypeManager>().AdjustCamera(this.currentSetting.position, this.currentSetting.rotation, this.currentSetting.cameraFollow);
			}
		}
		public CameraAdjustSetting GetSetting () {
			ViewType viewType = GameManager.GetInstance<PlayTypeManager>().GetCurrentPlayType().viewType;
			// Find returns the first matching setting, or null when none matches. With null, Set
			// leaves the camera unchanged.
			return this.settings.Find((current) => current.viewType == viewType);
		}
		
	}
}

/*
 * This component keeps its object at a fixed offset from the object tagged targetTag, and
 * ExecuteInEditMode makes that happen in the editor too. Start caches the Camera and looks up the
 * target once. Update adds playerCameraDistance to the target's position: a target at (2,0,5) with
 * offset (0,10,-8) puts the camera at (2,10,-3).
 */
using UnityEngine;

namespace FenveRen.Core.Controllers{

	[ExecuteInEditMode]
	public class CameraController : MonoBehaviour {

		public Vector3 playerCameraDistance = Vector3.zero;
		protected Transform cameraTarget;
		protected Camera camera;
		public float zoomSpeed = 35f;
		public string targetTag = "Player";

		void Start () {
			this.SetCamera();
			this.SetTarget();
		}
		
		// Update is called once per frame
		void Update () {
			if(this.cameraTarget != null){
    			this.transform.position = this.cameraTarget.position + this.playerCameraDistance;
			}
		}

		public void SetCamera () {
			this.camera = this.GetComponent<Camera>();
		}
		public void SetTarget () {
			GameObject target = GameObject.FindGameObjectWithTag(this.targetTag);
            Debug.Log(target);
            if (target != null)
            {
				
				this.cameraTarget = target.transform;
            }
		}
	}
}

/*
 * This component copies the rotation of the object tagged followTag onto itself. Start looks the
 * target up once. Each Update reads the target's x and y Euler angles as signed degrees, clamps
 * both to ±rotateLimit and writes them as this object's local Euler angles, with z set to zero. If
 * no tagged object was found, Update only refreshes yFlip from flipY.
 */
using UnityEngine;

namespace FenveRen.Core.Behaviours{
	public class RotateCameraBehaviour : MonoBehaviour 
	{
	
		[Tooltip("The rotation axis used for non-relative rotations")]
		public Vector3 RotateAxis = Vector3.up; // Specify in the inspector the axis that will be used 
											    // for the rotation when it is not relative, the up vector 
											    // is a sensible default.
		public string followTag = "Player";
		public float rotateLimit = 30.0f;
		public float sensitivity = 10f;

		public bool flipY;

		private float yFlip = -1f;
		private GameObject followTarget;
		private float rotationY;
		private float rotationX;
	

		public void Start () {
			this.SetTarget();
		}
		
		// Update is called once per frame
		protected void Update () {
			this.SetYFlip();
			if (this.followTarget == null)
			{
				return;
			}
			// Signed angles in degrees, each within −180 to 180.
			this.rotationX = Mathf.DeltaAngle(0f, followTarget.transform.rotation.eulerAngles.x);
			this.rotationY = Mathf.DeltaAngle(0f, followTarget.transform.rotation.eulerAngles.y);
			
			// For example, with the default limit of 30, a yaw of 350 becomes -10 and is kept,
			// while a yaw of 90 is clamped to 30.
			this.rotationY = Mathf.Clamp(this.rotationY, -rotateLimit, rotateLimit);
			this.rotationX = Mathf.Clamp(this.rotationX, -rotateLimit, rotateLimit);
			Vector3 movement = new Vector3(rotationX, rotationY, 0);
			
			this.Rotate(movement);
		}

		void Rotate(Vector3 movement) {
			this.transform.localEulerAngles = movement;
		}

		void RotateAround(Vector3 center, float degrees) {
			if (this.followTarget != null)
			{
				// The target's position is passed through the main camera's ScreenToWorldPoint,
				// and this object then spins around the resulting point, about the camera's
				// forward axis.
				Vector3 followTargetPosition = Camera.main.ScreenToWorldPoint(this.followTarget.transform.position);
				this.transform.RotateAround(followTargetPosition, Camera.main.transform.forward, degrees);
			}
		}

		float GetAngle(Vector3 point1, Vector3 point2)
		{
			// This returns the angle in degrees of the line from point1 to point2, between -180
			// and 180. For example, (0,0) to (0,1) gives 90.
			float angle = Mathf.Atan2(point2.y - point1.y, point2.x - point1.x);
			return Mathf.Rad2Deg * angle;
		}

		public void SetYFlip () {
			this.yFlip = (this.flipY) ? 1 : -1;
		}
		
		public void SetTarget () {
			// Only the first tagged object found is used. When none is found, any previous target
			// is kept.
			GameObject target = GameObject.FindGameObjectWithTag(this.followTag);
			Debug.Log(target);
            if (target != null)
            {
				this.followTarget = target;
            }
		}
	}
}

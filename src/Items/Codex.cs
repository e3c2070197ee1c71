/*
 * Spawns a copy of a canvas prefab as a world-space canvas attached to this object, using the
 * configured offset, scale and rotation. Start throws MissingComponentException when no prefab is
 * set.
 */
using UnityEngine;

namespace FenveRen.Core.Items
{
    public class Codex : MonoBehaviour
    {
        public GameObject canvasObject;
        /// <summary>
        /// Applied as the local scale of the canvas RectTransform.
        /// </summary>
        public Vector3 canvasSize = Vector3.one;
        public Vector3 canvasPosition = Vector3.zero;
        public Vector3 canvasRotation = Vector3.zero;

        private GameObject canvas;
        private Canvas canvasComponent;

        // Start is called before the first frame update
        void Start()
        {
            if (canvasObject != null)
            {
                canvas = Instantiate(canvasObject);

                SetCanvas();

                canvasComponent = canvas.GetComponent<Canvas>();
                canvasComponent.renderMode = RenderMode.WorldSpace;
            }
            else
            {
                throw new MissingComponentException("The canvas object is required.");
            }
        }

        public void SetCanvas()
        {
            canvas.transform.SetParent(this.transform);
            // The offset is added in world space, so it does not turn with this object.
            canvas.transform.position = this.transform.position + canvasPosition;

            var rect = canvas.GetComponent<RectTransform>();

            rect.localScale = canvasSize;
            // Sets the world rotation, not the local one, from Euler angles in degrees.
            rect.rotation = Quaternion.Euler(canvasRotation);
        }
    }
}

/*
 * Keeps an optional canvas hidden from Start and shows or hides it through OpenCanvas and
 * CloseCanvas.
 */
using UnityEngine;

namespace FenveRen.Core.Interaction
{
    public class UIItem : MonoBehaviour
    {
        public GameObject canvas;

        public void Start()
        {
            if (canvas != null)
            {
                canvas.SetActive(false);
            }
        }

        public void Update()
        {

        }

        public void OpenCanvas()
        {
            // Unlike Start, this has no null check, so canvas must be assigned.
            canvas.SetActive(true);
        }

        public void CloseCanvas()
        {
            canvas.SetActive(false);
        }
    }
}

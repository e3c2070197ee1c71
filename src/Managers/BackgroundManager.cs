/*
 * Instantiates the background prefab once at start, then each frame sets that instance's active
 * state to match the show flag, which ToggleShow or the inspector can change.
 */
using UnityEngine;

namespace FenveRen.Core.Managers
{
    public class BackgroundManager: MonoBehaviour
    {
        public bool show = true;
        public GameObject backgroundPrefab;
        GameObject background;

        public void Start()
        {
            if (backgroundPrefab != null)
            {
               background = Instantiate(backgroundPrefab);
            }
        }
        public void Update()
        {
            if (background != null && background.activeInHierarchy && !show)
            {
                background.SetActive(false);
            }
            if (background != null && !background.activeInHierarchy && show)
            {
                background.SetActive(true);
            }
        }

        /// <summary>
        /// Only stores the flag; the background changes on the next Update, and nothing happens if
        /// no prefab was assigned.
        /// </summary>
        public void ToggleShow(bool show)
        {
            this.show = show;
           
        }
    }

}

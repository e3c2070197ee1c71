/*
 * Runs a copy of a Loader prefab, then adds extra system prefabs to it on top of its own list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Managers
{
    public class LoaderExtender : MonoBehaviour
    {
        public Loader loader;
        public List<GameObject> systems;

        protected GameObject loaderObject;

        // Start is called before the first frame update
        private void Start()
        {
            loaderObject = Instantiate(loader.gameObject);
            loader = loaderObject.GetComponent<Loader>();
            // The copy's Start runs later; turning autoLoad off first stops it from loading a
            // second time after the explicit Load below.
            loader.autoLoad = false;

            loader.Load();

            foreach (var system in systems)
            {
                // Added after Load, so these go under the container Load created.
                loader.AddSystem(system);
            }
        }
    }
}

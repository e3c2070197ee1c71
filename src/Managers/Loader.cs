/*
 * Instantiates a list of system prefabs at Start, groups them under a new container object and
 * keeps the instances so Unload can destroy them. autoLoad controls whether Start loads;
 * LoaderExtender turns it off and calls Load and AddSystem itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Managers
{
    public class Loader : MonoBehaviour
    {
        /// <summary>
        /// An empty name skips the container, leaving the spawned systems at the scene root.
        /// </summary>
        public string containerName = "Systems";
        public bool autoLoad = true;

        public List<GameObject> systems;
        protected List<GameObject> systemObjects = new List<GameObject>();
        /// <summary>
        /// Set after every listed system has been added; IsLoaded reports it.
        /// </summary>
        protected bool loaded;
        protected GameObject parent;

        private void Start()
        {
            if (autoLoad)
            {
                Load();
            }
        }

        public void Load()
        {
            if (containerName != "")
            {
                parent = new GameObject(containerName);
            }

            foreach (var system in systems)
            {
                AddSystem(system);
            }

            loaded = true;
        }

        public void Unload()
        {
            foreach (var system in systemObjects)
            {
                Destroy(system);
            }
        }

        public void AddSystem(GameObject system)
        {
            var systemContainer = Instantiate(system);

            // Systems added with no container, or before Load, are not parented.
            if (parent != null)
            {
                systemContainer.transform.SetParent(parent.transform);
            }

            // Tracked so that Unload can destroy this instance.
            systemObjects.Add(systemContainer);
        }

        public bool IsLoaded()
        {
            return loaded;
        }
    }
}

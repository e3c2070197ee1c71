/*
 * Spawns collectable prefabs of a requested type, such as the drops from broken items. It keeps a
 * static Instance for callers. Start creates the container that every spawned item is parented
 * under, so Start must have run before OutputCollectable is called.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Items
{
    public class CollectableManager : MonoBehaviour
    {
        public static CollectableManager Instance { get; set; }

        public List<Collectable> collectables;
        public GameObject containerObject;

        private List<GameObject> objects;
        private GameObject container;

        // Start is called before the first frame update
        void Start()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else if (Instance != this)
            {
                // Destroy(this) removes only this component from a duplicate, not its GameObject.
                Destroy(this);
            }

            container = Instantiate(containerObject);
        }

        public void OutputCollectable(CollectableType type, int amount, Vector3 position)
        {
            var items = new List<GameObject>();

            foreach (var collectable in collectables)
            {
                if (type == collectable.type)
                {
                    items.Add(collectable.gameObject);
                }
            }

            for (var i = 0; i < amount; i++)
            {
                // Items are spread diagonally, 2 units up: an amount of 3 at (5,0,5) gives
                // (5,2,5), (6,2,6) and (7,2,7).
                var offset = position + new Vector3(i, 2, i);
                // Each item picks its prefab on its own. The type must match at least one prefab,
                // because an empty list makes GetRandomModel throw.
                var item = Instantiate(GetRandomModel(items), offset, Quaternion.identity);

                item.transform.SetParent(container.transform);
            }
        }

        public GameObject GetRandomModel(List<GameObject> list)
        {
            // The int overload's maximum is exclusive, so every element can be chosen.
            var index = UnityEngine.Random.Range(0, list.Count);

            return list[index];
        }
    }
}

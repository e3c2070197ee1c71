/*
 * Counts hits on a group of breakable items. Each Destruct call costs one hit point and breaks the
 * last remaining item in the list. When hit points reach zero, the group object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Items
{
    public class DestructableGroup : MonoBehaviour
    {
        public int hitPoints = 4;
        public List<DestructableItem> destructableItems;

        private int currentHitPoints;

        // Start is called before the first frame update
        void Start()
        { 
            currentHitPoints = hitPoints;
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void Destruct()
        {
            currentHitPoints--;

            // Items break from the end of the list. An empty list makes this index -1 and the
            // indexer throws, so the list needs at least hitPoints items.
            var index = destructableItems.Count - 1;
            var item = destructableItems[index];

            destructableItems.RemoveAt(index);

            item.Destruct();

            if (currentHitPoints <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}

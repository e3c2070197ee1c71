/*
 * Shows one prefab from a list of named states as a floating marker. Start shows the first state.
 * SetState swaps states by name, destroying the previous marker and spawning the new prefab at the
 * container's position, or 2 units above this object when no container is set.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Interaction
{
    public class Marker : MonoBehaviour
    {
        /// <summary>
        /// Parent and anchor for the marker; when it is null, the marker ends up with no parent
        /// after SetPosition.
        /// </summary>
        public Transform container;
        public List<MarkerState> states;

        protected GameObject currentMarker;
        protected MarkerState currentState;
        
        // Start is called before the first frame update
        void Start()
        {
            if (states.Count > 0)
            {
                SetCurrentState(states[0]);
            }
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void SetState(string name)
        {
            // An unmatched name yields null, which SetCurrentState ignores, so the current marker
            // stays.
            var state = states.Find(obj => obj.name == name);

            SetCurrentState(state);
        }

        public void SetCurrentState(MarkerState state)
        {
            if (state != null)
            {
                currentState = state;

                // The old instance is removed before the new one is created, so one marker per
                // component remains after the frame.
                Destroy(currentMarker);

                currentMarker = Instantiate(currentState.prefab);

                SetPosition();
            }
        }

        public void SetPosition()
        {
            Debug.Log(container);
            if (container != null)
            {
                currentMarker.transform.position = container.position;
            }
            else
            {
                // Example: with this object at y = 1, the marker goes to y = 3.
                var height = transform.position.y + 2;
                currentMarker.transform.position = new Vector3(transform.position.x, height, transform.position.z);
            }

            currentMarker.transform.SetParent(container);
        }
    }
}

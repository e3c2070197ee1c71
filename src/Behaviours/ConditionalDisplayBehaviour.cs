/*
 * This component shows or hides its own GameObject based on CheckForCondition, once at Start and
 * then each Update when checkContinuously is set. The condition is true unless a subclass
 * overrides it.
 */
using UnityEngine;
using FenveRen.Core.Interfaces;

namespace FenveRen.Core.Behaviours{
	public class ConditionalDisplayBehaviour : MonoBehaviour, IConditional {

		public bool checkContinuously;

        public virtual void Start () {
            this.Display();
        }

        void Update() {
            if (this.checkContinuously)
            {
                this.Display();
            }
		}

		public virtual bool CheckForCondition(){
			return true;
		}

		public virtual void Display() {
            // Once the object is inactive its Update no longer runs, so only an outside call to
            // Display can show it again.
            gameObject.SetActive(this.CheckForCondition());
		}
	}
}

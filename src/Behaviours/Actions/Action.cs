/*
 * Base component for actions. Subclasses override Start and Run, and both do nothing by default.
 */
using UnityEngine;

namespace FenveRen.Core.Behaviours.Actions{
	public class Action : MonoBehaviour {
		public string type;

		public virtual void Start(){}
		public virtual void Run(){}
	}
}

/*
 * Serializable record naming a prefab along with the id and type name of its interactable.
 */
using System;
using UnityEngine;

namespace FenveRen.Core.Data.Models{
	[Serializable]
	public class Prefab : DataModel {
		public string name;
		public int interactable_id;
		public string interactable_type;
	}
}

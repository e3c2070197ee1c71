/*
 * Serializable record that gives a quest type a name and a template string.
 */
using UnityEngine;
using System;

namespace FenveRen.Core.Data.Models {
	[Serializable]
	public class QuestType : DataModel {
		public string name;
		public string template;
	}
}

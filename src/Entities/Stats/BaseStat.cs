/*
 * A named integer stat that Unity can serialize and show in the inspector.
 */
using System;

namespace FenveRen.Core.Entities.Stats {
	[Serializable]
	public class BaseStat {
		public string name;
		public int value;
	}
}

/*
 * One serializable key and string value, as Config looks up.
 */
using System;

namespace FenveRen.Core.Data.Models {
	[Serializable]
	public class ConfigVariable {
		public string key;
		public string value;
	}
}
